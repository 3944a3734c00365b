using UnityEngine;

public class KillZoneCollider : MonoBehaviour
{
		/// <summary>
		/// This is the inner blast zone. Contact here counts as a direct hit with the blast's
		/// element.
		/// </summary>
		void OnTriggerEnter2D(Collider2D target)
		{
			// Is this a creature? If so, handle immunity.
			if (target.tag == "Creature")
			{
				target.GetComponent<ImmunityHandler>().directHit = true;
				target.GetComponent<ImmunityHandler>().elementHit = transform.GetComponentInParent<ExplosionColliders>().elementHit;
			}
		}
}
