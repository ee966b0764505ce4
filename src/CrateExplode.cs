/*
 * Plays the attached sound if sound is on in GameState, then destroys its own game object six
 * seconds after starting.
 */
using UnityEngine;
using System.Collections;

public class CrateExplode : MonoBehaviour {

    void Start()
    {
        if (GameState.Instance.getSoundState())
        {
            GetComponent<AudioSource>().Play();
        }
        StartCoroutine(CrateBlast());
    }

    IEnumerator CrateBlast() {
        yield return new WaitForSeconds(6f);
        Destroy(gameObject);
    }
}
