/*
 * Keeps a UI label showing the name stored under the "Name" preference, rereading it every frame
 * while following the alan object's position.
 */
using UnityEngine;
using UnityEngine.UI;
public class playername : MonoBehaviour {
    public Text player;
    public string oyuncu;
    public GameObject alan;
        void Start () {
        oyuncu = PlayerPrefs.GetString("Name");
        player.text = string.Empty + oyuncu;
	}

       void Update () {
        transform.position = alan.transform.position;
        oyuncu = PlayerPrefs.GetString("Name");
        player.text = string.Empty + oyuncu;
	}
}
