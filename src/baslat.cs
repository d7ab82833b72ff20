using UnityEngine;


public class baslat :MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Statics outlive scene loads, so this flag is cleared again each time the scene starts.
		RaceManager.baslat = false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
