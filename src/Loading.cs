using UnityEngine;

/// <summary>
/// The loading screen: a panel of the scene, hidden when its scene starts and shown before a scene loads.
/// </summary>
public class Loading : MonoBehaviour {
	static Loading panel;

	void Awake () {
		panel = this;
		gameObject.SetActive (false);
	}

	public static void show () {
		panel.gameObject.SetActive (true);
	}
}
