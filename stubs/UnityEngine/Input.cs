// Stand-in for the Unity engine, not the engine itself: Input, Camera and Application, fed by the
// host, and the components that hold only data: Collider2D, SpriteRenderer and UI.Text.
using System;
using System.Linq;

namespace UnityEngine {
	public static class Input {
		/// <summary>Set by the host, in screen pixels.</summary>
		public static Vector3 mousePosition;
		internal static string[] keys = new string[0];

		/// <summary>True only in the frame that the host presses the key in.</summary>
		public static bool GetKeyDown(string name) {
			return Array.IndexOf(keys, name) >= 0;
		}
	}

	public class Camera : Component {
		/// <summary>The scene's camera.</summary>
		public static Camera main {
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>Puts the screen point at the same x and y offset from the camera's position: one
		/// pixel is one unit.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return transform.position + position;
		}
	}

	public static class Application {
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}
	}

	/// <summary>A circle trigger with its centre on its object's position.</summary>
	public class Collider2D : Component {
		public float radius = 0.5f;
	}

	public class SpriteRenderer : Component {
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}
}
