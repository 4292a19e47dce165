using UnityEngine;

[ExecuteInEditMode]
public class MovementEffect : MonoBehaviour
{
 	public Vector2 a,b;
	public bool aTob,bToa;
    public float speed;
    RectTransform Data;

    void Start()
    {
        Data = GetComponent<RectTransform>();
    }

    void Update()
    {
        // With both flags set the element holds still. Each frame covers deltaTime*speed of the
        // remaining gap, so it eases in.
        if (aTob && bToa)
        {
            return;
        }
        else if (aTob)
        {
            Data.anchoredPosition = Vector2.Lerp(Data.anchoredPosition, b, Time.deltaTime * speed);
        }
        else if (bToa)
        {
            Data.anchoredPosition = Vector2.Lerp(Data.anchoredPosition, a, Time.deltaTime * speed);
        }
    }
}
