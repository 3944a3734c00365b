/*
 * At Start, places numberOfCreatures creatures at the world origin and sets the remaining counter
 * to that number, which Counter.Reduce later counts down.
 */
using UnityEngine;

public class SpawnCreatures : MonoBehaviour
{
		public GameObject creature;
		public int numberOfCreatures;

		void Start ()
		{
				for (int i = 0; i<numberOfCreatures; i++) {
					GameObject temp = Instantiate (creature) as GameObject;
					temp.transform.position = new Vector3 (0, 0, 0);
					GameObject.Find ("Canvas").transform.FindChild("RemainingCount").GetComponent<Counter>().InnitiateCounter(numberOfCreatures);

				}
		}
}
