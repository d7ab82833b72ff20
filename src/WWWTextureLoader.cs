/*
 * Downloads an image from a URL in a coroutine on its own new GameObject and passes it to OnLoad,
 * or passes null when the request reports an error.
 */
using UnityEngine;
using System.Collections;
using System;

public class WWWTextureLoader : MonoBehaviour {
	public event Action<Texture2D> OnLoad = (a) => {};

	private string _url;

	public static WWWTextureLoader Create () {
		return new GameObject ("WWWTextureLoader").AddComponent<WWWTextureLoader>();
	}

	public void LoadTexture (string url) {
		_url = url;
		this.StartCoroutine(LoadCoroutin ());
	}

	IEnumerator LoadCoroutin () {
		WWW www = new WWW(_url);
		yield return www;
		if(www.error == null) {
			OnLoad (www.texture);
		} else {
			OnLoad(null);
		}
		www.Dispose ();
	}
}
