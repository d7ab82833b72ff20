// Stand-in for the Unity engine's scene and player loop: game objects and components, prefabs and
// Instantiate, Destroy, callbacks found by name, invokes, coroutines, triggers and scene loading.
// The host registers its scene builders in Engine.scenes and calls Engine.Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static GameObject Instantiate (GameObject original) {
			var map = new Dictionary<object, object> ();
			var copy = Clone (original, map);
			copy.name += "(Clone)";
			// Every instance field is copied, private ones included, and references into the
			// cloned tree are pointed at the copies; Unity copies only serialized fields and
			// leaves the others at their defaults.
			foreach (var pair in map.Where (p => p.Key is Component && !(p.Key is Transform)))
				for (var type = pair.Key.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue (pair.Key);
						field.SetValue (pair.Value, value != null && map.TryGetValue (value, out var mapped) ? mapped : value);
					}
			return copy;
		}

		/// <summary>
		/// The rotation is ignored here, whereas Unity gives the copy that rotation as well as the
		/// position.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var copy = Instantiate (original);
			copy.transform.position = position;
			return copy;
		}

		static GameObject Clone (GameObject original, Dictionary<object, object> map) {
			var copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (var child in original.transform.children)
				Clone (child.gameObject, map).transform.parent = copy.transform;
			foreach (var component in original.components.Where (c => !(c is Transform)))
				map[component] = copy.AddComponent (component.GetType ());
			return copy;
		}

		/// <summary>Removes the object at the end of the frame, or t seconds of game time later; a
		/// later call does not put off a removal already due.</summary>
		public static void Destroy (GameObject obj, float t = 0f) {
			float due = Engine.time + t;
			if (!Engine.destroys.TryGetValue (obj, out var earlier) || due < earlier)
				Engine.destroys[obj] = due;
		}
	}

	public sealed class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This only sets the flag; Unity also calls OnEnable or OnDisable at once, and this stub
		/// never sends either.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		internal Component AddComponent (Type type) {
			var component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		/// <summary>The first live, active object with this tag (or name).</summary>
		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0f);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add ((this, methodName, Engine.time + time, repeatRate));

		/// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
		public void StartCoroutine (IEnumerator routine) {
			// Here any yielded value, WaitForSeconds included, waits just one frame, whereas Unity
			// waits as long as that value says.
			if (routine.MoveNext ()) Engine.coroutines.Add (routine);
		}
	}

	/// <summary>The host's side: the live scene, the scene builders and one frame.</summary>
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour target, string method, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)> ();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();
		internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		internal static string levelToLoad;
		internal static float time;

		/// <summary>Takes an object and its children out of the scene, to be used as a prefab.</summary>
		public static GameObject Prefab (GameObject obj) {
			objects.Remove (obj);
			foreach (var child in obj.transform.children) Prefab (child.gameObject);
			return obj;
		}

		public static void Frame (params KeyCode[] keys) {
			Input.Hold (keys);
			if (levelToLoad != null) {
				objects.Clear ();
				invokes.Clear ();
				coroutines.Clear ();
				destroys.Clear ();
				touching.Clear ();
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				if (scenes.TryGetValue (Application.loadedLevelName, out var build)) build ();
			}
			List<Behaviour> fresh;
			while ((fresh = Behaviours ().Where (b => !b.started).ToList ()).Count > 0) {
				foreach (var b in fresh.Where (b => !b.awoken)) {
					b.awoken = true;
					Send (b, "Awake");
				}
				foreach (var b in fresh.Where (Alive)) {
					b.started = true;
					Send (b, "Start");
				}
			}
			var running = coroutines.ToArray ();
			if (Time.timeScale > 0) {
				// FixedUpdate runs once per frame here; Unity runs it zero or more times a frame
				// to keep a fixed timestep.
				foreach (var b in Behaviours ().Where (b => b.started && Alive (b))) Send (b, "FixedUpdate");
				Triggers ();
			}
			foreach (var b in Behaviours ().Where (b => b.started && Alive (b))) Send (b, "Update");
			time += Time.deltaTime;
			var due = invokes.Where (i => i.due <= time).ToList ();
			invokes.RemoveAll (i => i.due <= time);
			foreach (var i in due.Where (i => objects.Contains (i.target.gameObject))) {
				if (i.repeat > 0) invokes.Add ((i.target, i.method, i.due + i.repeat, i.repeat));
				Send (i.target, i.method);
			}
			foreach (var routine in running)
				if (!routine.MoveNext ()) coroutines.Remove (routine);
			foreach (var obj in destroys.Where (d => d.Value <= time).Select (d => d.Key).ToList ()) {
				destroys.Remove (obj);
				objects.Remove (obj);
			}
		}

		static List<Behaviour> Behaviours () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Behaviour> ()).Where (b => b.enabled).ToList ();

		static bool Alive (Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Send (Behaviour target, string method, params object[] args) =>
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);

		internal static List<Collider> Colliders () => objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToList ();

		/// <summary>Sends OnTriggerEnter to both sides of each pair of boxes that began to overlap.</summary>
		static void Triggers () {
			// Here any two overlapping boxes trigger, with no Rigidbody or isTrigger needed as in
			// Unity, and OnTriggerStay or OnTriggerExit is never sent.
			var colliders = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Enumerable.Range (0, 3).All (k => Math.Abs (pa[k] - pb[k]) < (a.size[k] + b.size[k]) / 2)) now.Add ((a, b));
				}
			foreach (var (a, b) in now.Except (touching).ToList ()) {
				foreach (var behaviour in a.gameObject.GetComponents<Behaviour> ().Where (Alive)) Send (behaviour, "OnTriggerEnter", b);
				foreach (var behaviour in b.gameObject.GetComponents<Behaviour> ().Where (Alive)) Send (behaviour, "OnTriggerEnter", a);
			}
			touching = now;
		}
	}
}
