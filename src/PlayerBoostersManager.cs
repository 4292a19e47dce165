using UnityEngine;

/// <summary>
/// While ignoreCollision is set a booster carries the player through obstacles, and a perfect
/// jump shows no banner.
/// </summary>
public class PlayerBoostersManager : MonoBehaviour
{
    public bool ignoreCollision;
}
