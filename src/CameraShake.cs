using UnityEngine;

/// <summary>
/// DestroyOffScreen calls Shake on the mainCamera object each time a life is lost.
/// </summary>
public class CameraShake : MonoBehaviour
{

    private Vector3 originPosition;
    private Quaternion originRotation;

    public float shakeDecay;
    public float shakeIntensity;

    private void Start()
    {

    }

    void Update()
    {

    }

    public void Shake()
    {
       
    }
}
