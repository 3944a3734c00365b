/*
 * Spins a visible immunity icon at rotationSpeed degrees per second, eight times faster once the
 * parent's ImmunityHandler reports full immunity.
 */
using UnityEngine;

public class RotateImmunities : MonoBehaviour {

	public float rotationSpeed;

	void Update () {
		if (gameObject.GetComponent<SpriteRenderer>().enabled) {
			if (transform.parent.GetComponent<ImmunityHandler>().fullImmunity) {
				transform.Rotate(0,0,rotationSpeed*Time.deltaTime*8);
			}
			else {
				transform.Rotate(0,0,rotationSpeed*Time.deltaTime);
			}
		}
	}
}
