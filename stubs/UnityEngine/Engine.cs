// Stand-in for the Unity engine, not the engine itself: the scene and the frame loop, which the host
// calls once a frame. It sends the scripts their messages by name, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Every object in the scene, children included, in the order they entered it.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Set by the host: builds level n when Application.LoadLevel(n) is carried out.</summary>
		public static Action<int> buildLevel;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static int pendingLevel = -1;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>Empties the scene and seeds Random again, as a new start of the program does.</summary>
		public static void Clear() {
			objects.Clear();
			doomed.Clear();
			touching.Clear();
			pendingLevel = -1;
			Random.Seed();
		}

		/// <summary>Takes an object and its children out of the scene, to be held as a prefab.</summary>
		public static void Prefab(GameObject prefab) {
			foreach (GameObject o in prefab.Tree()) {
				objects.Remove(o);
			}
		}

		/// <summary>Runs one frame with these keys pressed in it.</summary>
		public static void Frame(params string[] keys) {
			Input.keys = keys;
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			Call("FixedUpdate");
			Triggers();
			Call("Update");
			foreach (GameObject o in doomed.SelectMany(o => o.Tree()).ToList()) {
				Remove(o);
			}
			doomed.Clear();
			if (pendingLevel >= 0) {
				foreach (GameObject o in objects.Where(o => !Root(o).dontDestroyOnLoad).ToList()) {
					Remove(o);
				}
				int level = pendingLevel;
				pendingLevel = -1;
				buildLevel(level);
			}
			Input.keys = new string[0];
		}

		static GameObject Root(GameObject o) {
			return o.transform.parent == null ? o : Root(o.transform.parent.gameObject);
		}

		static void Remove(GameObject o) {
			o.destroyed = true;
			objects.Remove(o);
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(string method) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					Send(behaviour, method);
				}
			}
		}

		static void Send(MonoBehaviour behaviour, string method, params object[] arguments) {
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke(behaviour, arguments);
			}
		}

		/// <summary>OnTriggerEnter2D and OnTriggerExit2D go to every behaviour on both objects when two
		/// colliders begin or stop overlapping.</summary>
		static void Triggers() {
			List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (d.x * d.x + d.y * d.y < (a.radius + b.radius) * (a.radius + b.radius)) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Message(a, b, "OnTriggerEnter2D");
							Message(b, a, "OnTriggerEnter2D");
						}
					}
				}
			}
			foreach ((Collider2D a, Collider2D b) in touching.Where(pair => !now.Contains(pair)).ToList()) {
				Message(a, b, "OnTriggerExit2D");
				Message(b, a, "OnTriggerExit2D");
			}
			touching = now;
		}

		static void Message(Collider2D to, Collider2D other, string method) {
			foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				Send(behaviour, method, other);
			}
		}
	}
}
