/*
 * On meeting a JumpObstacle or WaterPatch trigger, ignores collisions between the parent NPC's
 * BoxCollider and that collider and sets the NPC animator's Jump flag.
 */
using UnityEngine;

public class SelectionMenuObstacleDetection : MonoBehaviour
{
    private SelectionMenuAINPC AIObj;
    private BoxCollider HorseCollider;

    void Awake()
    {
        AIObj = transform.parent.GetComponent<SelectionMenuAINPC>();
        HorseCollider = AIObj.gameObject.GetComponent<BoxCollider>();
    }

	void OnTriggerEnter(Collider collide)
	{
        if (collide.CompareTag("JumpObstacle") || collide.CompareTag("WaterPatch"))
        {
            Physics.IgnoreCollision(HorseCollider, collide);
            AIObj.anim.SetBool("Jump", true);            
        }
			
    }
}
