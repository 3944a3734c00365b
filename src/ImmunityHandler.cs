/*
 * Decides each creature's fate from blast hits. The zone colliders set directHit or proximalHit
 * together with elementHit, and Update handles those flags once per frame. A direct hit kills the
 * creature and lowers the remaining count, unless the creature is already immune to that element.
 * A near miss instead grants immunity to that element, shows its icon and startles the creature.
 * Once the creature is immune to all five elements, it gains full immunity and, if play is still
 * on, the level ends in failure.
 */
using UnityEngine;

public class ImmunityHandler : MonoBehaviour {
	
	private const int RED = 0, BLUE = 1, YELLOW = 2, WHITE = 3, BROWN = 4;
						
	private bool immuneToRed, immuneToBlue, immuneToYellow, immuneToWhite, immuneToBrown;
	public bool fullImmunity, directHit, proximalHit;
	public int elementHit;
	
	void Update () {
		if (proximalHit || directHit) {
			// A direct hit takes precedence over the near miss from the same blast. The kill zone
			// sits inside the effect zone, so both flags can be set together, or the direct hit
			// alone when the creature reaches the kill zone in a later step.
			if (directHit) {
				// Direct hit
				CheckDirectHit();
			}
			else {
				// Proximal Hit
				CheckProximalHit();
			}
		}
		// Clearing here means each hit is handled in one frame only; a later hit needs a new
		// trigger entry.
		directHit = proximalHit = false;
		
		if (!fullImmunity && 
				immuneToRed && 
				immuneToBlue && 
				immuneToYellow && 
				immuneToWhite && 
				immuneToBrown) {
			// Set once, so the failure check below runs a single time per creature.
			fullImmunity = true;
			if (GameObject.Find ("Main Camera").GetComponent<MovePower>().playable) {
				GameObject.Find ("Main Camera").GetComponent<MovePower>().playable = false;
				GameObject.Find ("Canvas").transform.FindChild("VictoryText").GetComponent<VictoryCondition>().CallFail();
			}
		}
	}
	void CheckDirectHit() {
		switch (elementHit) {
			case RED:
				if (!immuneToRed) {
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().Reduce();
					// Destroy takes effect after this frame's updates, so the rest of Update still
					// runs; an immune creature is neither killed nor changed.
					Destroy(gameObject);
				}
				break;
			case BLUE:
				if (!immuneToBlue) {
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().Reduce();
					Destroy(gameObject);
				}
				break;
			case YELLOW:
				if (!immuneToYellow) {
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().Reduce();
					Destroy(gameObject);
				}
				break;
			case WHITE:
				if (!immuneToWhite) {
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().Reduce();
					Destroy(gameObject);
				}
				break;
			case BROWN:
				if (!immuneToBrown) {
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().Reduce();
					Destroy(gameObject);
				}
				break;
		}
	}
	void CheckProximalHit() {
		switch (elementHit) {
		case RED:
			transform.FindChild("immunity_red").GetComponent<SpriteRenderer>().enabled = true;
			immuneToRed = true;
			break;
		case BLUE:
			transform.FindChild("immunity_blue").GetComponent<SpriteRenderer>().enabled = true;
			immuneToBlue = true;
			break;
		case YELLOW:
			transform.FindChild("immunity_yellow").GetComponent<SpriteRenderer>().enabled = true;
			immuneToYellow = true;
			break;
		case WHITE:
			transform.FindChild("immunity_white").GetComponent<SpriteRenderer>().enabled = true;
			immuneToWhite = true;
			break;
		case BROWN:
			transform.FindChild("immunity_brown").GetComponent<SpriteRenderer>().enabled = true;
			immuneToBrown = true;
			break;
		}
		// Every near miss startles the creature, even one with an element it is already immune to.
		GetComponent<AIHandler>().Startle();
	}
}
