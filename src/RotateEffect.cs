/*
 * Spins this object about its local z axis at 60 degrees per second, with the direction picked at
 * random once in Awake.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour {

    private Transform particleTransform;
    private int rotationFactor;

    void Awake()
    {
        particleTransform = transform;

        if (Random.Range(0, 2) == 0)
        {
            rotationFactor = 60;
        }
        else
        {
            rotationFactor = -60;
        }
    }


    // Update is called once per frame
    void Update()
    {
        particleTransform.Rotate(0, 0, rotationFactor * Time.deltaTime);
    }
}
