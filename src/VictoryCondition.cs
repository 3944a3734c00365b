/*
 * Plays the end of a level. CallVictory or CallFail starts a timer, and the text's alpha follows
 * that timer during its first second. At 5 seconds, scene 6 loads on victory or scene 7 on
 * failure. Victory takes precedence if both were called.
 */
using UnityEngine;
using UnityEngine.UI;

public class VictoryCondition : MonoBehaviour {

	private float timer;
	private bool isVictory, isFail;

	public void CallVictory() {
		isVictory = true;
	}
	public void CallFail() {
		isFail = true;
		gameObject.GetComponent<Text>().text = "...Oops!";
	}

	// Update is called once per frame
	void Update () {

		if (isVictory) {
			if (timer <= 1) {
				float newColor = 1;
				if (timer <= 1) {
					newColor = timer;
				}
				gameObject.GetComponent<Text>().color = new Color (255, 255, 255, newColor);
			}
			else if (timer >= 5) {
				Application.LoadLevel(6);
			}
			// The timer advances after the checks, so the load happens on the first frame the
			// timer is at least 5.
			timer += Time.deltaTime;
		}
		else if (isFail) {
			if (timer <= 1) {
				float newColor = 1;
				if (timer <= 1) {
					newColor = timer;
				}
				gameObject.GetComponent<Text>().color = new Color (255, 255, 255, newColor);
			}
			else if (timer >= 5) {
				Application.LoadLevel(7);
			}
			timer += Time.deltaTime;

		}
	}
}
