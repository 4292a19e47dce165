using UnityEngine;

/// <summary>
/// Manager singleton kept across scene loads. Instance finds the live one on first use, or makes
/// one on a new object, so it does not rely on Awake (GameManager overrides Awake without calling
/// it).
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    /// <summary>
    /// A second copy, brought by a scene loaded again, gives way to the kept one.
    /// </summary>
    public virtual void Awake()
    {
        if (Instance != this)
        {
            Destroy(this);
        }
    }
}
