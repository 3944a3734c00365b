/*
 * Fades this sprite using a third of the RevealRing timer, found on itself or a parent, as alpha.
 */
using UnityEngine;

public class CraterFader : MonoBehaviour {
	void Update () {
		GetComponent<SpriteRenderer>().color = new Color(255,255,255,transform.GetComponentInParent<RevealRing>().timer/3.0f);
	}
}
