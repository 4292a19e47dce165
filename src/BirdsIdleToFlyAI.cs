/*
 * Makes birds take off when a rigidbody tagged Player enters the trigger. Their animators get the
 * Fly trigger, a bird-flew sound state is raised, and the object drifts forward and up until it is
 * destroyed five seconds later.
 */
using UnityEngine;

public class BirdsIdleToFlyAI : MonoBehaviour
{
    public Animator[] birdsAnimators;

    private bool fly;
    
    private float speed = 0.1f;
    [Range(1f, 3f)]
    public float forwardSpeed = 2f;
    [Range(0.1f, 0.3f)]
    public float upSpeed = 0.1f;

    void Start()
    {
        // on devices with 1600MB of RAM or less the birds are disabled
        if (SystemInfo.systemMemorySize <= 1600)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // The step is per frame, not scaled by deltaTime: 0.1 × forwardSpeed forward plus 0.1 ×
        // upSpeed up.
        if (fly)
            transform.position += transform.forward * speed * forwardSpeed + transform.up * speed * upSpeed;
    }

    void OnTriggerEnter(Collider collide)
    {
        if (!collide.attachedRigidbody)
            return;
        if (collide.attachedRigidbody.gameObject.CompareTag("Player"))
        {
            fly = true;
            GameManager.Instance.ChangeState(GameManager.SoundState.BIRDFLEW);
            foreach (Animator anim in birdsAnimators)
            {
                anim.SetTrigger("Fly");
            }
            Destroy(gameObject, 5f);
            // Disabling the collider stops a second entry from retriggering during those five
            // seconds.
            GetComponent<Collider>().enabled = false;
        }
    }
}
