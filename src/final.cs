/*
 * Ends the race on trigger entry by stopping time, hiding the buttons and showing the win panel
 * for the player or the fail panel for the opponent.
 */
using UnityEngine;

public class final : MonoBehaviour {
	public GameObject winner;
	public GameObject fail;
	public GameObject butonlar;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		winner.SetActive (false);
		fail.SetActive (false);
		butonlar.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			Time.timeScale = 0;
			butonlar.SetActive (false);
			winner.SetActive(true);

		}
		if(other.gameObject.tag == "Opponent"){
			Time.timeScale = 0;
			butonlar.SetActive (false);
			fail.SetActive(true);
		}
	}

	public void mainmenu()
	{
		// Restores time before loading, since the finish paused it.
		Time.timeScale = 1;
		Loading.show();
		Application.LoadLevel("Menu");	
	}


}
