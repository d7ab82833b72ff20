using UnityEngine;

/// <summary>
/// While the menu checks the connection ("internetbakma" is 1), saves it under "internet": 1 when reachable, else 0.
/// </summary>
public class netssss : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("internetbakma") == 1) {
			PlayerPrefs.SetInt ("internet", Application.internetReachability != NetworkReachability.NotReachable ? 1 : 0);
		}
	}
}
