/*
 * Jitters this object's position in x/y and the z component of its rotation around a saved origin,
 * each frame while shakeIntensity is above zero. Shake saves the current pose as that origin and
 * sets the intensity to 0.3. Update then lowers the intensity by shakeDecay every frame and
 * restores the origin once it reaches zero.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{

    private Vector3 originPosition;
    private Quaternion originRotation;

    public float shakeDecay;
    public float shakeIntensity;

    private void Start()
    {
        originPosition = transform.position;
        originRotation = transform.rotation;
    }

    void Update()
    {
        if (shakeIntensity > 0)
        {
            transform.position = originPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * shakeIntensity;
            // Only the quaternion's raw z component is nudged, by up to 0.2 times the current
            // intensity.
            transform.rotation = new Quaternion(originRotation.x, originRotation.y, originRotation.z + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f, originRotation.w);
            // Decay is per frame, not per second: with shakeDecay 0.01 a 0.3 shake lasts about 30
            // frames. A decay of zero keeps it shaking until the intensity is changed elsewhere.
            shakeIntensity -= shakeDecay;

            // Once the shake has run out, the camera stands where it was.
            if (shakeIntensity <= 0)
            {
                transform.position = originPosition;
                transform.rotation = originRotation;
            }
        }
    }

    public void Shake()
    {
        // The pose is read again here, so an object that moved since Start returns to its current
        // spot.
        originPosition = transform.position;
        originRotation = transform.rotation;
        shakeIntensity = 0.3f;
    }
}
