/*
 * One second after waking, spawns a random crate every two seconds.
 */
using UnityEngine;
using System.Collections;

public class RandomCrates : MonoBehaviour {

	void Awake(){
		StartCoroutine(StartSimulation());
	}

	IEnumerator StartSimulation () {

		yield return new WaitForSeconds(1f);

		// parameters: function, seconds
		InvokeRepeating("Spawn", 0f, 2f);

	}

	void Spawn() {

		string[] prefabs = new string[]{"pfWoodCrateSmall","pfNukeCrate","pfWoodCrateMedium","pfWoodLarge"};

		// Integer Random.Range excludes its maximum: 0 to 3 picks any of the four prefabs, and x
		// runs from -2 to 1.
		GameObject go = Resources.Load(prefabs[Random.Range(0, 4)]) as GameObject;
		Instantiate(go, new Vector3(Random.Range(-2, 2), 10f, 0f), Quaternion.Euler (0f, 0f, Random.Range(0, 360)));
	}
}
