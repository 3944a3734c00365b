/*
 * Keeps difficulty and the last finish time across scene loads, and loads scenes by build index.
 */
using UnityEngine;

public class PersistantDaemon : MonoBehaviour {

	public int difficulty;
	public float finalTime;

	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		if (Input.GetKeyDown("5")) {
			print("PersistantDaemon is Live!");
		}
	}

	public void changeScene(int sceneIndex) {
		Application.LoadLevel (sceneIndex);
	}
}
