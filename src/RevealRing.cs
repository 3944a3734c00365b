using UnityEngine;

/// <summary>
/// Sits on the ring that MovePower.SpawnRing creates. RingBehavior and CraterFader fade with its
/// timer, and the ring destroys itself when the timer runs out.
/// </summary>
public class RevealRing : MonoBehaviour {

	public float timer = 3;

	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0) {
			Destroy(gameObject);
		}
	}
}
