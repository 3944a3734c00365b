/*
 * Creates the persistent object once and names it so that later GameObject.Find calls by that name
 * locate it.
 */
using UnityEngine;

public class PDaemonSpawner : MonoBehaviour {

	public GameObject persistantDaemon;

	void Start () {
		if (!GameObject.Find("PersistantDaemon")) {
			GameObject temp = Instantiate(persistantDaemon) as GameObject;
			// Instantiate adds a "(Clone)" suffix to the copy's name, which would break lookups by
			// name.
			temp.name = "PersistantDaemon";
		}
	}
}
