/*
 * Shakes the main camera once, starting as soon as this component wakes. For one second each frame
 * moves the camera by a random x/y offset around where it stood, and at the end it is put back
 * there.
 */
using UnityEngine;
using System.Collections;

public class CamShakeSimple : MonoBehaviour
{
    private float duration = 1.0f;
    private float magnitude = 0.2f;

    void Awake()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake() {
        float elapsed = 0.0f;

        Vector3 originalCamPos = Camera.main.transform.position;

        while (elapsed < duration) {

            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            // The damper stays at 1 for the first three quarters of the shake, then falls linearly
            // to 0. At 87.5% complete, 4 * 0.875 - 3 = 0.5, so the damper is 0.5.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            // Map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            // With magnitude 0.2 each axis offset lies in [-0.2, 0.2] times the damper, and z is
            // never moved.
            x *= magnitude * damper;
            y *= magnitude * damper;

            Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);

            yield return null;
        }

        // Restores the saved position so the last random offset is not left in place.
        Camera.main.transform.position = originalCamPos;
    }

}
