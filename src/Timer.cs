/*
 * Counts play time until victory is set and shows it as mm:ss.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public float timer;
	public string timeStringSeconds, timeStringMinutes;
	public bool victory;

	void Update () {
		if (!victory) {
			timer += Time.deltaTime;
		}

		float minutes = Mathf.Floor(timer/60);
		timeStringMinutes = "" + minutes;
		if (minutes < 10) {
			timeStringMinutes = "0" + timeStringMinutes;
		}
		// Example: a timer of 125.4 gives minutes 2 and seconds 5, shown as "02:05"; past 99
		// minutes the minutes field grows to three digits.
		float seconds = Mathf.Floor(timer%60);
		timeStringSeconds = "" + seconds;
		if (seconds < 10) {
			timeStringSeconds = "0" + timeStringSeconds;
		}


		GetComponent<Text>().text = timeStringMinutes+":"+timeStringSeconds;
	}
}
