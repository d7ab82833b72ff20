// The host's part, which the Unity player does for the game: registers the builders of the scenes,
// loads Menu, then runs the player loop on commands read from standard input, a command a line.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		PlayerPrefs.path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		Console.WriteLine (Start ());
		for (string line; (line = Console.ReadLine ()) != null;) Console.WriteLine (Run (line));
	}

	/// <summary>Registers the scenes, loads Menu and returns its first screen.</summary>
	public static string Start () {
		Engine.scenes["Menu"] = Scenes.Menu;
		Engine.scenes["M_car"] = Scenes.Race;
		Application.LoadLevel ("Menu");
		Engine.Frame ();
		return Screen ();
	}

	/// <summary>Carries out one command (type TEXT, click TYPE.METHOD, frames N [KEY ...]) and returns the screen.</summary>
	public static string Run (string line) {
		var words = line.Trim ().Split (' ', 2);
		var live = Engine.objects.Where (o => o.activeInHierarchy).ToList ();
		if (words[0] == "type" && words.Length == 2) {
			var field = live.Select (o => o.GetComponent<InputField> ()).FirstOrDefault (f => f != null);
			if (field == null) return "no input field in this scene";
			field.text = words[1];
		} else if (words[0] == "click" && words.Length == 2 && words[1].Split ('.') is [var type, var name]) {
			var target = live.SelectMany (o => o.GetComponents<Component> ()).FirstOrDefault (c => c.GetType ().Name == type && !(c is Behaviour { enabled: false }));
			var method = target?.GetType ().GetMethod (name);
			if (method == null) return "nothing to click: " + words[1];
			method.Invoke (target, null);
		} else if (words[0] == "frames" && words.Length == 2 && int.TryParse (words[1].Split (' ')[0], out int count)) {
			var names = words[1].Split (' ', StringSplitOptions.RemoveEmptyEntries).Skip (1).ToArray ();
			var keys = new KeyCode[names.Length];
			for (int i = 0; i < names.Length; i++)
				if (!Enum.TryParse (names[i], true, out keys[i])) return "keys: " + string.Join (" ", Enum.GetNames<KeyCode> ());
			for (int i = 0; i < count; i++) Engine.Frame (keys);
		} else {
			return "commands: type TEXT | click TYPE.METHOD | frames N [KEY ...]";
		}
		return Screen ();
	}

	/// <summary>The scene's name, then each active object: name, position, the text it shows, the true
	/// parameters of its animator and whether it is the enabled camera.</summary>
	public static string Screen () {
		var screen = new StringBuilder (Application.loadedLevelName);
		foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
			screen.Append ("\n" + o.name + " " + o.transform.position);
			var text = o.GetComponent<Text> ()?.text ?? o.GetComponent<TextMesh> ()?.text ?? o.GetComponent<InputField> ()?.text;
			if (text != null) screen.Append (" \"" + text + "\"");
			foreach (var parameter in o.GetComponents<Animator> ().SelectMany (a => a.parameters).Where (p => p.Value)) screen.Append (" " + parameter.Key);
			if (o.GetComponent<Camera> ()?.enabled == true) screen.Append (" [camera]");
		}
		return screen.ToString ();
	}
}
