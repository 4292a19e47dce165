using UnityEngine;

/// <summary>
/// The race's stars: the perfect jumps made so far.
/// </summary>
public class StarsManager : MonoBehaviour
{
    public int PerfectJumpCount;
}
