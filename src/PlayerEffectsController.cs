using UnityEngine;

/// <summary>
/// The dust the player's horse raises while it runs.
/// </summary>
public class PlayerEffectsController : MonoBehaviour
{
    /// <summary>
    /// Set when the race is over; the dust no longer starts after that.
    /// </summary>
    [HideInInspector]
    public bool isLevelFinished;

    public ParticleSystem runEffect;

    public void playRunEffect()
    {
        if (!isLevelFinished)
        {
            runEffect.Play();
        }
    }

    public void stopRunEffect()
    {
        runEffect.Stop();
    }
}
