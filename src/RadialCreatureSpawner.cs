/*
 * At Start, spawns numberOfCreatures creatures at random points within spawnRadius of this object,
 * then sets the remaining counter to that number.
 */
using UnityEngine;

public class RadialCreatureSpawner : MonoBehaviour {
	
	public GameObject creature;
	public int numberOfCreatures;
	public float spawnRadius = 3.7f;

	void Start() {
		for (int i = 0; i < numberOfCreatures; i++) {
			// The radius is uniform, so creatures land denser near the centre than an even spread
			// over the disc would give.
			float r = Random.value*spawnRadius;
			float theta = Random.value*2*Mathf.PI;
			GameObject temp = Instantiate(creature) as GameObject;
			temp.transform.position = new Vector3(transform.position.x+r*Mathf.Sin(theta),transform.position.y+r*Mathf.Cos(theta),0);
		}
		GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().InnitiateCounter(numberOfCreatures);
	}
}
