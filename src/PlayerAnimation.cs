using UnityEngine;

/// <summary>
/// The player's gaits that the preview run and the stalls ask for.
/// </summary>
public class PlayerAnimation : MonoBehaviour
{
    /// <summary>
    /// A standing horse raises no dust, so the run effect stops with it.
    /// </summary>
    public void IdleAnimation()
    {
        GetComponent<Animator>().SetTrigger("Idle");
        GetComponent<PlayerEffectsController>().stopRunEffect();
    }

    public void SlowRunAnimation()
    {
        GetComponent<Animator>().SetBool("SlowRun", true);
    }
}
