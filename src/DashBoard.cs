/*
 * When a Player-tagged object hits this, its Rigidbody becomes dynamic; on level 0 a tutorial
 * analytics event is logged first.
 */
using UnityEngine;

public class DashBoard : MonoBehaviour {

    Rigidbody body;
    void Start()
    {
        body = GetComponent<Rigidbody>();

    }

    void OnCollisionEnter(Collision collide)
    {
         
            if (collide.gameObject.CompareTag("Player"))
            {
                if (UserPrefs.currentLevel == 0) 
                {
                    GAManager.Instance.LogDesignEvent("Gameplay:Tutorial:WoodenBlockHit");
                }
                body.isKinematic = false;

            }

        
    }
}
