/*
 * Holds and shows the number of creatures still alive; a spawner sets it and each kill lowers it.
 * At zero it triggers the victory text, freezes the clock, stops player input and copies the
 * clock's time to the persistent object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Counter : MonoBehaviour {

	private int count;

	public void InnitiateCounter(int number) {
		count = number;
		GetComponent<Text>().text = "" + count;
	}

	public void Reduce() {
		count--;
		GetComponent<Text>().text = "" + count;
		if (count <= 0) {
			GameObject.Find ("Canvas").transform.FindChild("VictoryText").GetComponent<VictoryCondition>().CallVictory();
			GameObject.Find ("Canvas").transform.FindChild("TimeText").GetComponent<Timer>().victory = true;
			GameObject.Find ("Main Camera").GetComponent<MovePower>().playable = false;
			GameObject.Find ("PersistantDaemon").GetComponent<PersistantDaemon>().finalTime = GameObject.Find ("Canvas").transform.FindChild("TimeText").GetComponent<Timer>().timer;
		}
	}
}
