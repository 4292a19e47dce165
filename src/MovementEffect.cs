/*
 * Eases a UI element's anchored position toward b or a every frame, in edit mode too; setting both
 * flags leaves it still.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MovementEffect : MonoBehaviour
{
 	public Vector2 a,b;
	public bool aTob,bToa;
    public float speed;
    RectTransform rectTransform;

    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    void Update()
    {
        if (aTob && bToa)
        {
            return;
        }
        else if (aTob)
        {
            // Lerping from the current position gives a slowing approach that never quite lands on
            // b.
            rectTransform.anchoredPosition = Vector2.Lerp(rectTransform.anchoredPosition, b, Time.deltaTime * speed);
        }
        else if (bToa)
        {
            rectTransform.anchoredPosition = Vector2.Lerp(rectTransform.anchoredPosition, a, Time.deltaTime * speed);
        }
    }
}
