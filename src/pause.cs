/*
 * Pause-menu buttons: pausing freezes Time.timeScale and shows the canvas, and resuming or leaving
 * sets it back to 1.
 */
using UnityEngine;

public class pause : MonoBehaviour {

	public GameObject pausecanvas;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		pausecanvas.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pausegame()
	{
		Time.timeScale = 0;
		pausecanvas.SetActive (true);
	}

	public void mainmenu()
	{
		// Time.timeScale carries over into the loaded scene, so it is reset here first.
		Time.timeScale = 1;
		Loading.show();
		Application.LoadLevel("Menu");	
	}

	public void resume()
	{
		Time.timeScale = 1;
		pausecanvas.SetActive (false);
	}

	public void resume2()
	{
		Time.timeScale = 1;
		pausecanvas.SetActive (false);
	}

	public void pausegame2()
	{
		// Shows the pause canvas while time keeps running.
		Time.timeScale = 1;
		pausecanvas.SetActive (true);
	}

    public void teslim()
    {
		Time.timeScale = 1;
		Loading.show();
		Application.LoadLevel("Menu");
		}

}
