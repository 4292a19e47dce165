/*
 * When a collider whose root is tagged Player enters the trigger, every Rigidbody here and in
 * children becomes dynamic with gravity.
 */
using UnityEngine;

public class BoxesHurdleLogic : MonoBehaviour {

    private Rigidbody[] b_Rigidbody;

    void OnTriggerEnter(Collider collide)
    {
        if (collide.transform.root.CompareTag("Player"))
        {
            b_Rigidbody = GetComponentsInChildren<Rigidbody>();
            foreach (Rigidbody body in b_Rigidbody)
            {
                body.isKinematic = false;
                body.useGravity = true;
            }

        }
    }

}
