// Stand-in for the Unity engine's Transform, not the engine itself: a position that follows the
// parent's, an angle for Rotate, and the children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition, eulerAngles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the local position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		/// <summary>Moves along the world axes: no script turns an object that it moves.</summary>
		public void Translate(float x, float y, float z) {
			localPosition += new Vector3(x, y, z);
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles += new Vector3(x, y, z);
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}
}
