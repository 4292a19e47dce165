/*
 * Swings this object around its local X axis between plus and minus angle degrees.
 */
using UnityEngine;

public class RotationcontrollerPendulum : MonoBehaviour
{
    GameObject chain;
    public float f1;

    private Quaternion qStart;
    private Quaternion qEnd;
    public float angle = 50;
    public float speed = 1.5f; //default = 1.5


    void Start()
    {

        qStart = Quaternion.AngleAxis(angle, Vector3.right);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.right);

    }

    void Update()
    {
        
        // The sine is remapped to the range 0 to 1, so the Lerp factor runs from start to end and
        // back.
        transform.localRotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f);

    }


}
