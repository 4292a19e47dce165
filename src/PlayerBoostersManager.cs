using UnityEngine;

/// <summary>
/// The player's boosters: while ignoreCollision is set, a perfect jump shows no banner.
/// </summary>
public class PlayerBoostersManager : MonoBehaviour
{
    public bool ignoreCollision;
}
