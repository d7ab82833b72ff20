// Stand-in for the rest of the Unity engine that the scripts use: values (Vector3, Quaternion),
// Transform, time, keyboard input, box colliders and Raycast, PlayerPrefs kept in a text file, WWW,
// the UI and text components, and plain devices (sound, URLs and log print what they would do).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		/// <summary>
		/// A zero vector gives NaN parts here, whereas Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized => this * (1f / Distance (this, default));
		public static float Distance (Vector3 a, Vector3 b) => (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
	}

	public class Transform : Component {
		Transform parentTransform;
		float yAngle;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>The offset from the parent's position, or the position when there is no parent.</summary>
		public Vector3 localPosition;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		/// <summary>The rotation about y that Rotate has built up.</summary>
		public Quaternion localRotation => new Quaternion (0, (float)Math.Sin (yAngle * Math.PI / 360), 0, (float)Math.Cos (yAngle * Math.PI / 360));
		/// <summary>
		/// This moves in world space; Unity's Translate without a Space argument moves along the
		/// object's own axes.
		/// </summary>
		public void Translate (Vector3 translation) => position += translation;
		public void Translate (float x, float y, float z) => Translate (new Vector3 (x, y, z));
		/// <summary>
		/// Only the y angle is kept; Unity rotates about all three axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) => this.yAngle += yAngle;
	}

	public static class Time {
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed sixtieth of a second scaled by timeScale, whereas Unity measures each real
		/// frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public enum KeyCode { A, C, D, F, H, Q, S, W }

	/// <summary>The keys the host holds this frame.</summary>
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), before = new HashSet<KeyCode> ();
		internal static void Hold (KeyCode[] keys) {
			before = held;
			held = new HashSet<KeyCode> (keys);
		}
		public static bool GetKey (KeyCode key) => held.Contains (key);
		public static bool GetKey (string name) => GetKey (Enum.Parse<KeyCode> (name, true));
		public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !before.Contains (key);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
		public static float Range (float min, float max) => min + (max - min) * random.Next (16777217) / 16777216f;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>Read from the machine's network interfaces; a test may set it.</summary>
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable () ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		/// <summary>The scene loads at the start of the next frame.</summary>
		public static void LoadLevel (string name) => Engine.levelToLoad = name;
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	/// <summary>Ints and strings, written to the file at path on every change.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;
		public static string path {
			get => file;
			set {
				file = value;
				values.Clear ();
				if (File.Exists (file))
					foreach (var pair in File.ReadAllLines (file).Select (line => line.Split ('\t', 2))) values[pair[0]] = pair[1];
			}
		}
		public static int GetInt (string key) => values.TryGetValue (key, out var value) && int.TryParse (value, out var number) ? number : 0;
		public static string GetString (string key) => values.TryGetValue (key, out var value) ? value : "";
		public static void SetInt (string key, int value) => SetString (key, value.ToString (CultureInfo.InvariantCulture));
		public static void SetString (string key, string value) {
			values[key] = value;
			// Here the file is written at once on every change; Unity writes to disk on
			// PlayerPrefs.Save or when the application quits.
			if (file != null) File.WriteAllLines (file, values.Select (pair => pair.Key + "\t" + pair.Value));
		}
	}

	/// <summary>An axis-aligned box of this size around its object's position.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public struct RaycastHit {
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest box the ray enters; a box that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) {
			hitInfo = default;
			var d = direction.normalized;
			bool found = false;
			foreach (var collider in Engine.Colliders ()) {
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				var c = collider.transform.position;
				for (int k = 0; k < 3; k++) {
					float low = c[k] - collider.size[k] / 2 - origin[k], high = c[k] + collider.size[k] / 2 - origin[k];
					if (d[k] == 0) {
						if (low > 0 || high < 0) leave = float.NegativeInfinity;
						continue;
					}
					enter = Math.Max (enter, Math.Min (low / d[k], high / d[k]));
					leave = Math.Min (leave, Math.Max (low / d[k], high / d[k]));
				}
				if (enter > 0 && enter <= leave && enter <= maxDistance && (!found || enter < hitInfo.distance)) {
					found = true;
					hitInfo.distance = enter;
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component { }

	public class Camera : Behaviour { }

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => parameters[name] = value;
	}

	public class AudioClip : Object {
		public string name;
	}

	public class AudioSource : Component {
		/// <summary>
		/// volumeScale is ignored and nothing plays; the clip's name is printed instead.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) => Console.WriteLine ("play " + clip.name);
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Texture2D : Object {
		readonly byte[] data;
		internal Texture2D (byte[] data) => this.data = data;
		public byte[] GetRawTextureData () => data;
	}

	/// <summary>Fetches its URL (file:// or http://) when made.</summary>
	public class WWW : IDisposable {
		public readonly string error;
		public readonly Texture2D texture;
		/// <summary>
		/// This fetches synchronously, so the result is ready when the constructor returns; Unity's
		/// WWW downloads in the background and sets isDone later.
		/// </summary>
		public WWW (string url) {
			try {
				var uri = new Uri (url);
				using (var client = new HttpClient ())
					texture = new Texture2D (uri.IsFile ? File.ReadAllBytes (uri.LocalPath) : client.GetByteArrayAsync (uri).Result);
			} catch (Exception e) {
				error = e.Message;
			}
		}
		public void Dispose () {}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class InputField : Component {
		public string text = "";
	}
}
