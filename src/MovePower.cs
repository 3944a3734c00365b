/*
 * Turns number keys 1 to 5 into elemental blasts at the cursor. FixedUpdate converts the mouse
 * position to world coordinates. Update, while playable, fires at most one element per frame, and
 * PutOnCooldown accepts it only if that element's cooldown has run out. An accepted press records
 * currentElement, restarts that cooldown, shows its lock and spawns a ring and a collider set at
 * the cursor. The colliders read currentElement when they start.
 */
using UnityEngine;

public class MovePower : MonoBehaviour
{
	private const int RED = 0, BLUE = 1, YELLOW = 2, WHITE = 3, BROWN = 4;

	public Vector3 worldVector;
	public float cooldownTime = 5;
	public float mouseX, mouseY;
	/// <summary>
	/// Seconds left per element; zero or below means ready, and the values keep falling below zero.
	/// </summary>
	public float cd_RED, cd_BLUE, cd_YELLOW, cd_WHITE, cd_BROWN;
	public int currentElement;
	/// <summary>
	/// Set to false by Counter on victory and by ImmunityHandler on failure, which freezes input
	/// and cooldowns.
	/// </summary>
	public bool playable = true;

	public GameObject ring, explosionColliders;
	public GameObject lockref_red, lockref_blue, lockref_yellow, lockref_white, lockref_brown;
		
	void FixedUpdate ()
	{
		// The cursor's world position is set here. AIHandler.Startle reads it and the spawn methods
		// use it.
		worldVector = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		mouseX = worldVector.x;
		mouseY = worldVector.y;
	}

	void Update()
	{
		if (playable) {
			// The else-if chain lets only the first listed key pressed in a frame fire.
			if (Input.GetKeyDown ("1")) {
				if (PutOnCooldown (RED)) {
					SpawnRing ();
					SpawnColliders ();
				} else {
					// Only logs the remaining time; nothing is spawned.
					print ("That element is on Cooldown for " + Mathf.Floor (cd_RED) + " more seconds.");
				}
			} else if (Input.GetKeyDown ("2")) {
				if (PutOnCooldown (BLUE)) {
					SpawnRing ();
					SpawnColliders ();
				} else {
					print ("That element is on Cooldown for " + Mathf.Floor (cd_BLUE) + " more seconds.");
				}
			} else if (Input.GetKeyDown ("3")) {
				if (PutOnCooldown (YELLOW)) {
					SpawnRing ();
					SpawnColliders ();
				} else {
					print ("That element is on Cooldown for " + Mathf.Floor (cd_YELLOW) + " more seconds.");
				}
			} else if (Input.GetKeyDown ("4")) {
				if (PutOnCooldown (WHITE)) {
					SpawnRing ();
					SpawnColliders ();
				} else {
					print ("That element is on Cooldown for " + Mathf.Floor (cd_WHITE) + " more seconds.");
				}
			} else if (Input.GetKeyDown ("5")) {
				if (PutOnCooldown (BROWN)) {
					SpawnRing ();
					SpawnColliders ();
				} else {
					print ("That element is on Cooldown for " + Mathf.Floor (cd_BROWN) + " more seconds.");
				}
			}
		
			// Handle cooldowns
			float dt = Time.deltaTime;
			// Example: with cooldownTime 5, a press at t=0 sets cd_RED to 5, and it reaches 0
			// after 5 seconds of play.
			cd_RED -= dt;
			cd_BLUE -= dt;
			cd_YELLOW -= dt;
			cd_WHITE -= dt;
			cd_BROWN -= dt;
		}
	}

	void SpawnRing() {
		GameObject temp = Instantiate(ring) as GameObject;
		temp.transform.position = new Vector3(mouseX, mouseY, 0);
	}

	void SpawnColliders() {
		GameObject temp = Instantiate(explosionColliders) as GameObject;
		temp.transform.position = new Vector3(mouseX,mouseY,0);
	}

	bool PutOnCooldown(int element) {
		bool success = false;
		switch (element) {
		case RED:
			if (cd_RED <= 0) {
				success = true;
				// Must be set before SpawnColliders so that ExplosionColliders reads this element.
				currentElement = RED;
				cd_RED = cooldownTime;
				lockref_red.SetActive(true);
			}
			break;
		case BLUE:
			if (cd_BLUE <= 0) {
				success = true;
				currentElement = BLUE;
				cd_BLUE = cooldownTime;
				lockref_blue.SetActive(true);
			}
			break;
		case YELLOW:
			if (cd_YELLOW <= 0) {
				success = true;
				currentElement = YELLOW;
				cd_YELLOW = cooldownTime;
				lockref_yellow.SetActive(true);
			}
			break;
		case WHITE:
			if (cd_WHITE <= 0) {
				success = true;
				currentElement = WHITE;
				cd_WHITE = cooldownTime;
				lockref_white.SetActive(true);
			}
			break;
		case BROWN:
			if (cd_BROWN <= 0) {
				success = true;
				currentElement = BROWN;
				cd_BROWN = cooldownTime;
				lockref_brown.SetActive(true);
			}
			break;
		}
		return success;
	}
}
