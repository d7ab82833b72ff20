/*
 * Sets up a race scene and drives its UI: Start hides the result panels and spawns one of two
 * player cars, and each frame Update copies saved and level money into text fields and shows the
 * win, fail or pause panel picked by the static menugoster value, which other code sets.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {

	public GameObject singlecanvas, multiplecanvas;
	public Text paragoster;
	public int carselect;
	public static int menugoster;
	public GameObject Mwin,Mfail,singlemenu;
	public Text ilkpara, levelpara,toplampara;
	public GameObject kontroller,playercar,playercar2;
	void Start () {
		kontroller.SetActive (true);
		ilkpara.text = string.Empty + PlayerPrefs.GetInt ("para");
		menugoster = 0;
		Mwin.SetActive (false);
		Mfail.SetActive (false);
		singlemenu.SetActive (false);
		carselect = PlayerPrefs.GetInt ("car");
		// Any saved value other than 0 spawns the second car; with no saved key GetInt returns 0,
		// so the first car spawns.
		if (carselect == 0) {
			Instantiate(playercar, new Vector3 (6f, 0f, 100f), Quaternion.identity);
		} else {
			Instantiate(playercar2, new Vector3 (6f, 0f, 100f), Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {

		
		toplampara.text=string.Empty+PlayerPrefs.GetInt("para");
		levelpara.text = string.Empty + cubetransform.levelpara2;
		if (menugoster == 1) {
			kontroller.SetActive (false);
			Mwin.SetActive (true);
		}
		if (menugoster == 2) {
			kontroller.SetActive (false);
			Mfail.SetActive (true);
		}
		if (menugoster == 3) {
			kontroller.SetActive (false);
			singlemenu.SetActive (true);
		}

		// These two checks run each frame, so the visible canvas follows the shared multiplayer
		// flag at once.
		if (cubetransform.multiplayer == true) {
			singlecanvas.SetActive (false);
			multiplecanvas.SetActive (true);
		}

		if (cubetransform.multiplayer == false) {
			paragoster.text = string.Empty + PlayerPrefs.GetInt ("para");
			singlecanvas.SetActive (true);
			multiplecanvas.SetActive (false);
		}
	}
	public void anamenugit(){
		Loading.show ();
		Application.LoadLevel ("Menu");
	}
}
