/*
 * Destroys its own game object 0.9 seconds after it starts, so a popup carrying it shows only
 * briefly.
 */
using UnityEngine;
using System.Collections;

public class GainScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(RemovePopup());
	}

    IEnumerator RemovePopup()
    {
        yield return new WaitForSeconds(0.9f);
        Destroy(gameObject);
    }
}
