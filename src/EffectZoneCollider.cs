using UnityEngine;

public class EffectZoneCollider : MonoBehaviour {
	/// <summary>
	/// This is the outer blast zone. A creature it touches is marked as a near miss with the
	/// blast's element.
	/// </summary>
	void OnTriggerEnter2D(Collider2D target) {
		// Is this a creature? If so, handle immunity.
		if (target.tag == "Creature")
		{
			target.GetComponent<ImmunityHandler>().proximalHit = true;
			target.GetComponent<ImmunityHandler>().elementHit = transform.GetComponentInParent<ExplosionColliders>().elementHit;
		}
	}
}
