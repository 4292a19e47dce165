using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A rival: from the race start it runs along its facing at MoveSpeed to the finish, jumps the jump
/// obstacles, fills its progress bar, and its rider kicks on drawing level with the player.
/// </summary>
public class AINPC : MonoBehaviour
{
    public float MoveSpeed;

    /// <summary>
    /// Its progress bar, from References.GetAINPCScrollBar.
    /// </summary>
    [HideInInspector]
    public Scrollbar bar;

    /// <summary>
    /// Set on reaching the finish; PlayerCollisionManager counts the rivals home before the player.
    /// </summary>
    [HideInInspector]
    public bool isFinished;

    private bool isRunning;
    private bool isLevelWithPlayer;
    private Animator anim;
    private Animator riderAnim;
    private float startZ;
    private float finishZ;

    void Start()
    {
        anim = GetComponent<Animator>();
        riderAnim = GetComponentInChildren<AIRiderAnimationReciever>().GetComponent<Animator>();
        startZ = transform.position.z;
        finishZ = GameObject.FindWithTag("Finish").transform.position.z;
    }

    void Update()
    {
        if (!isRunning)
            return;

        transform.position += transform.forward * MoveSpeed * Time.deltaTime;
        bar.value = (transform.position.z - startZ) / (finishZ - startZ);

        // The rider's Kick state sends OnKickAnimation to AIRiderAnimationReciever; it goes back to
        // Idle once the two are no longer level, ready for the next kick.
        bool isLevel = Mathf.Abs(transform.position.z - SingletonForScripts<References>.Instance._player.transform.position.z) < 1f;
        if (isLevel != isLevelWithPlayer)
        {
            riderAnim.SetTrigger(isLevel ? "Kick" : "Idle");
            isLevelWithPlayer = isLevel;
        }
    }

    public void StartRun()
    {
        isRunning = true;
        anim.SetBool("Run", true);
    }

    /// <summary>
    /// Stands it in its stall again, ready for another start.
    /// </summary>
    public void BackToStall(Transform stall)
    {
        isRunning = false;
        isFinished = false;
        transform.position = stall.position;
        bar.value = 0f;
        anim.SetTrigger("Idle");
    }

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("JumpObstacle"))
        {
            // The Jump state sets the level's jump speed and puts the run speed back on leaving.
            anim.SetBool("Jump", true);
        }
        else if (collide.CompareTag("Finish"))
        {
            isRunning = false;
            isFinished = true;
            anim.SetTrigger("Idle");
        }
    }

    void OnTriggerExit(Collider collide)
    {
        if (collide.CompareTag("JumpObstacle") && isRunning)
        {
            anim.SetBool("Run", true);
        }
    }
}
