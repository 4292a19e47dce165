/*
 * Swings the child named Chain back and forth around its local Z axis between plus and minus angle
 * degrees, driven by game time.
 */
using UnityEngine;


public class Rotationcontroller : MonoBehaviour
{
    GameObject chain;
    public float f1;
 
  
    private Quaternion qStart;
    private Quaternion qEnd;
    public float angle = 50;
    public float speed = 1.5f; //default = 1.5
    
    void Start()
    {
        chain = transform.FindChild("Chain").gameObject;
         qStart = Quaternion.AngleAxis(angle, Vector3.forward);
        qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
        
    }

    void Update()
    {
        Movement();
    }
    public void Movement()
    {


        // The sine is remapped to the range 0 to 1, so with speed 1.5 one full swing takes about
        // 4.19 seconds.
        chain.transform.localRotation = Quaternion.Lerp(qStart, qEnd, (Mathf.Sin(Time.time * speed) + 1.0f) / 2.0f);

    }
    

}
