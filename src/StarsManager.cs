using UnityEngine;

/// <summary>
/// The race's stars: the perfect jumps made so far, which are also the current level's stars, up
/// to 3. A level keeps its best; PerfectJump saves it.
/// </summary>
public class StarsManager : MonoBehaviour
{
    private int perfectJumpCount;

    public int PerfectJumpCount
    {
        get { return perfectJumpCount; }
        set
        {
            perfectJumpCount = value;
            UserPrefs.LevelsStars[UserPrefs.currentLevel] = System.Math.Max(UserPrefs.LevelsStars[UserPrefs.currentLevel], System.Math.Min(value, 3));
        }
    }
}
