/*
 * Spawns Sparks at this object on every collision, and plays the breakable sound only when the
 * player hits it.
 */
using UnityEngine;

public class HurdleEffectController : MonoBehaviour {
	void OnCollisionEnter(Collision collision)
	{
		Instantiate(Resources.Load("Sparks"),transform.position,Quaternion.identity);
		if(collision.gameObject.CompareTag("Player"))
			SingeltonBase<SoundManager>.Instance.playBreakableSound(0);
	}
}
