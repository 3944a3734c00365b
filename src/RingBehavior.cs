/*
 * Spins the ring one full turn per second and sets its alpha from the RevealRing timer on itself
 * or a parent.
 */
using UnityEngine;

public class RingBehavior : MonoBehaviour {

	void Update () {
		transform.Rotate(0,0,360*Time.deltaTime);
		GetComponent<SpriteRenderer>().color = new Color(255,255,255,transform.GetComponentInParent<RevealRing>().timer);
	}
}
