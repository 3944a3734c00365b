/*
 * Records which element one blast used and destroys the blast on its second Update.
 */
using UnityEngine;

public class ExplosionColliders : MonoBehaviour {
	
	private bool delayFlag;
	
	public int elementHit;
	
	void Start () {
		// Read in Start, after MovePower has set currentElement in PutOnCooldown before spawning
		// this object.
		elementHit = GameObject.Find("Main Camera").GetComponent<MovePower>().currentElement;
	}
	
	void Update () {
		if (!delayFlag) {
			// The first Update only sets the flag, so the blast outlives the frame it was spawned
			// in.
			delayFlag = true;
		}
		else {
			Destroy(gameObject);
		}
	}
}
