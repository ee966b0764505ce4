using UnityEngine;
using System.Collections;

public class GainScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(CrateExplode());
	}

    IEnumerator CrateExplode()
    {
        // Removes the score popup 0.9 seconds after it appears.
        yield return new WaitForSeconds(0.9f);
        Destroy(gameObject);
    }
}
