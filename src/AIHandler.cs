/*
 * Drives a creature's wandering. Update counts a timer down, and when it runs out while the
 * creature is inside the trigger tagged "Field", it picks a new random heading and speed cap.
 * MoveCreature then steps the creature along that heading. Startle turns the creature away from
 * the cursor position that MovePower stores. The Field trigger callbacks bounce the creature back
 * to its last in-bounds position.
 */
using UnityEngine;

public class AIHandler : MonoBehaviour {
	public float angle;
	public float velocity;
	public float velocityCap;
	public float timer;
	public bool fullyAccelerated;
	public float jitter = 0.2f;
	public float baseVelocity = 0.04f;
	private Vector3 lastPosition;
	public bool inBounds;
	
	// Update is called once per frame
	void Update () {
		// Check whether to change direction.
		if (timer <= 0&&inBounds) {
			timer = 2f+Random.value*2f;
			angle = Random.value * 2 * Mathf.PI;
			// The cap lies between baseVelocity and 1.5 times it, e.g. 0.04 to 0.06 units per
			// frame.
			velocityCap = baseVelocity + (baseVelocity / 2.0f) * Random.value;
			fullyAccelerated = false;
		}
		else {
			timer -= Time.deltaTime;
		}
		if (inBounds) {
			// Only in-bounds positions are saved, so OnTriggerExit2D can snap back to a point
			// inside the field.
			lastPosition = transform.position;
		}
		// Do the moving.
		MoveCreature();
	}

	public void Startle() {
		if (inBounds) {
			timer = 2f + Random.value * 2f;
			float mouseX = GameObject.Find ("Main Camera").GetComponent<MovePower>().worldVector.x;
			float mouseY = GameObject.Find ("Main Camera").GetComponent<MovePower>().worldVector.y;
			// Atan2 of the cursor-to-creature offset gives a heading that points away from the
			// cursor.
			angle = Mathf.Atan2 (transform.position.y - mouseY, transform.position.x - mouseX);
			velocityCap = baseVelocity + (baseVelocity / 2.0f) * Random.value;
			fullyAccelerated = false;
		}
	}
	
	void MoveCreature () {
		float cosine = Mathf.Cos (angle);
		float sine = Mathf.Sin (angle);

		// Velocity is a distance per frame, not scaled by deltaTime, and Translate moves along the
		// object's local axes.
		transform.Translate(cosine*velocity, sine*velocity,0);

		// Limit Speed
		if (!fullyAccelerated) {
			// Accelerates at 1.5 × cap per second, so from rest the cap is reached in about two
			// thirds of a second.
			velocity += Time.deltaTime*velocityCap*1.5f;
			if (velocity >= velocityCap) {
				velocity = velocityCap;
				fullyAccelerated = true;
			}
		}
		else {
			// Once at the cap, speed shrinks by a factor of 1.02 each frame until the next heading
			// change.
			velocity /= 1.02f;
		}
	}

	void OnTriggerExit2D(Collider2D target) {
		if (target.tag == "Field") {
			inBounds = false;
			// Reversing the heading makes the following steps lead back into the field.
			angle += Mathf.PI;
			transform.position = lastPosition;
		}
	}
	void OnTriggerEnter2D(Collider2D target) {
		if (target.tag == "Field") {
			inBounds = true;
		}
	}
}
