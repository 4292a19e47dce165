using UnityEngine;

/// <summary>
/// Scene singleton: Instance is the current scene's one, found again after a scene change.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }
}
