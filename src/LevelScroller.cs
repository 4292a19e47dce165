/*
 * On Awake, loads saved preferences and moves the level container to one of four fixed positions,
 * chosen by the first entry of the unlocked level array.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScroller : MonoBehaviour
{
    [SerializeField]
    private RectTransform levelContainer;
    // Use this for initialization
    void Awake()
    {
        UserPrefs.Load();
                
        // Example: a stored value of 7 gives 6, which falls in the 5 to 9 band; a stored 0 gives
        // -1, matches no band and leaves the position as it was.
        int middleLevelArray = UserPrefs.unlockLevelsArrays[0] - 1;

        if (middleLevelArray >= 0 && middleLevelArray < 5)
        {
            levelContainer.position = new Vector3(1353, 97, 23);
        }
        else if (middleLevelArray >= 5 && middleLevelArray < 10)
        {
            levelContainer.position = new Vector3(326, 97, 23);
        }
        else if (middleLevelArray >= 10 && middleLevelArray < 15)
        {
            levelContainer.position = new Vector3(-726, 97, 23);
        }
        else if (middleLevelArray >= 15)
        {
            levelContainer.position = new Vector3(-1353, 97, 23);
        }
    }
}
