// Stand-in for the Unity engine, not the engine itself: Object, Component, MonoBehaviour and
// GameObject, with the members that the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		/// <summary>Copies a prefab into the scene: its components with their public field values,
		/// and its children.</summary>
		public static Object Instantiate(Object original) {
			GameObject prefab = (GameObject)original;
			return prefab.Clone(prefab.name + "(Clone)", null);
		}

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).dontDestroyOnLoad = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default(T);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool isActive = true, dontDestroyOnLoad;

		/// <summary>A new object enters the scene.</summary>
		public GameObject(string name, params Type[] components) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (Type type in components) {
				AddComponent(type);
			}
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public bool activeSelf { get { return isActive; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) {
			isActive = value;
		}

		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>The object and all below it.</summary>
		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}

		internal GameObject Clone(string cloneName, Transform parent) {
			GameObject copy = new GameObject(cloneName) { tag = tag, isActive = isActive };
			foreach (Component component in components) {
				Component target = component is Transform ? copy.transform : copy.AddComponent(component.GetType());
				// Only public instance fields carry over here, whereas Unity's Instantiate also
				// copies private fields marked SerializeField.
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					field.SetValue(target, field.GetValue(component));
				}
			}
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) {
				child.gameObject.Clone(child.gameObject.name, copy.transform);
			}
			return copy;
		}
	}
}
