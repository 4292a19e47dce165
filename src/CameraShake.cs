/*
 * Jitters the camera around the local position it had when enabled while shake is positive, then
 * snaps it back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    public Transform camTransform;
    public float shake;
    private Vector3 originalPos;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {

        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            // Shake counts down in seconds scaled by decreaseFactor; for example, shake 0.5 with
            // factor 1 lasts half a second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
