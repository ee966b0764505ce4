/*
 * Plays the explosion sound when sound is on, then destroys its object 0.61 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class NukeExplosion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (GameState.Instance.getSoundState()) {
			GetComponent<AudioSource>().Play ();
		}
		StartCoroutine(CrateNukeExplode());
	}

	IEnumerator CrateNukeExplode() {

		yield return new WaitForSeconds(0.61f);

		Destroy (gameObject);
	}
}
