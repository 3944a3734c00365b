/*
 * Shows the remaining cooldown of one element as whole seconds rounded up; element 0–4 matches
 * MovePower's RED to BROWN. When that cooldown runs out, it hides the element's lock object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CDTimer : MonoBehaviour {

	public int element;
	private float time;
	/// <summary>
	/// Starts true so no lock is hidden before the element's first cooldown; it flips to false
	/// while counting, so the hide runs once on the return to zero.
	/// </summary>
	private bool UIOff = true;

	void Update() {
		switch (element) {
		case 0:
			time = GameObject.Find ("Main Camera").GetComponent<MovePower>().cd_RED;
			break;
		case 1:
			time = GameObject.Find ("Main Camera").GetComponent<MovePower>().cd_BLUE;
			break;
		case 2:
			time = GameObject.Find ("Main Camera").GetComponent<MovePower>().cd_YELLOW;
			break;
		case 3:
			time = GameObject.Find ("Main Camera").GetComponent<MovePower>().cd_WHITE;
			break;
		case 4:
			time = GameObject.Find ("Main Camera").GetComponent<MovePower>().cd_BROWN;
			break;
		}
		if (time > 0) {
			// Ceil shows e.g. 0.3 s left as "1", so "0" is never displayed.
			GetComponent<Text>().text = ""+Mathf.Ceil (time);
			UIOff = false;
		}
		else {
			GetComponent<Text>().text = "";
			if (!UIOff) {
				UIOff = true;
				switch (element) {
				case 0:
					GameObject.Find ("ElementLock_red").SetActive (false);
					break;
				case 1:
					GameObject.Find ("ElementLock_blue").SetActive (false);
					break;
				case 2:
					GameObject.Find ("ElementLock_yellow").SetActive (false);
					break;
				case 3:
					GameObject.Find ("ElementLock_white").SetActive (false);
					break;
				case 4:
					GameObject.Find ("ElementLock_brown").SetActive (false);
					break;
				}
			}
		}
	}
}
