using UnityEngine;

/// <summary>
/// The horse that runs in the menu; its SelectionMenuObstacleDetection child makes it jump.
/// </summary>
public class SelectionMenuAINPC : MonoBehaviour
{
    [HideInInspector]
    public Animator anim;

    public float speed;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {
        anim.SetBool("Run", true);
    }

    void Update()
    {
        transform.position += transform.forward * speed * Time.deltaTime;
    }
}
