using UnityEngine;

/// <summary>
/// The Referrer: sprites that menus look up by name, and the unlock effect.
/// </summary>
public class ReferenceScript : MonoBehaviour
{
    [SerializeField]
    private Sprite[] sprites;
    [SerializeField]
    private GameObject effect;

    /// <summary>
    /// Returns null when no sprite has that name.
    /// </summary>
    public Sprite GetSprite(string name)
    {
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name == name)
            {
                return sprites[i];
            }
        }
        return null;
    }

    public void InstantiateEffect()
    {
        Instantiate(effect);
    }
}
