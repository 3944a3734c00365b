using UnityEngine;

/// <summary>
/// Deactivates its own object on Start, so it begins the scene hidden.
/// </summary>
public class DisableOnLoad : MonoBehaviour {
	void Start () {
		gameObject.SetActive(false);
	}
}
