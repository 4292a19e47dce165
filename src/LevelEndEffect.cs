/*
 * Once the player's root enters the trigger, each physics step eases the player's EmptyBody child
 * toward a fixed local pose, with no stopping condition.
 */
using UnityEngine;

public class LevelEndEffect : MonoBehaviour {
    bool EndEffect = false;
    Transform emptyBody;
    Vector3 position = new Vector3(0,0.7678026f, -0.08f);
    Vector3 rotation = new Vector3(0.0004f, 90, 2.6f);

    void Start()
    {
        emptyBody = SingletonForScripts<References>.Instance._player.transform.FindChild("EmptyBody");
        // systemMemorySize is in megabytes, so devices under 1600 MB get a target one unit higher
        // on Y.
        if (SystemInfo.systemMemorySize < 1600)
        {
            position = new Vector3(0, 1.7678026f, -0.08f);
        }
    }

    void FixedUpdate()
    {
        if (EndEffect)
        {
            // Each step moves a fraction of the remaining gap, so the pose approaches the target
            // without landing exactly.
            emptyBody.transform.localPosition = Vector3.Lerp(emptyBody.transform.localPosition,position, Time.deltaTime*2);
            emptyBody.transform.localRotation=Quaternion.Lerp(emptyBody.transform.localRotation,Quaternion.Euler(rotation),Time.deltaTime*2);
        }
    }
    void OnTriggerEnter(Collider collide)
    {
        if (collide.transform.root.CompareTag("Player"))
        {
            EndEffect=true;

        }

        
    }

    void ReturnBack()
    {
       
    }
}
