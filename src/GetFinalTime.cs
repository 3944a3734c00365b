/*
 * Displays the finished run's time from the persistent object, in whole seconds rounded down.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetFinalTime : MonoBehaviour {
	void Start () {
		GetComponent<Text>().text = "" + Mathf.Floor(GameObject.Find("PersistantDaemon").GetComponent<PersistantDaemon>().finalTime);
	}
}
