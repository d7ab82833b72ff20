using UnityEngine;

public class rakipname : MonoBehaviour {
	void Start () {
        // Shows the number saved when the online search started. GetInt returns 0 if none is
        // saved.
        GetComponent<TextMesh>().text = "GUEST "+PlayerPrefs.GetInt("Rakip");
        Debug.Log("playerisim" + PlayerPrefs.GetInt("Rakip"));
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
