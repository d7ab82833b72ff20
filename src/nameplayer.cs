using UnityEngine;

public class nameplayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This shows the name saved under the "Name" key when the object starts.
		GetComponent<TextMesh>().text = PlayerPrefs.GetString("Name");
	}
	
	// Update is called once per frame
	void Update () {

	}
}
