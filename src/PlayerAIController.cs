/*
 * Drives the rigidbody forward every frame while steering it through the playerAIPath waypoints in
 * order, then toward a per-level target point taken from LevelsDataManager. Within 30 units of the
 * target, it switches to a slow run animation and slower speed. Within 1 unit, it stops turning
 * but keeps moving forward.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class PlayerAIController : MonoBehaviour
{
    private Vector3 DifferenceResult;
    private Vector3 RandomPosition;
    private Quaternion LookTowardNextPoint;
    private float speed;
    private int index;
    public Transform[] playerAIPath;
    private Rigidbody body;
    private bool moveTowardsTarget;
    private Transform targetPoint;
    private float distance;
    private float turnSpeed = 5f;

    // Start is called before the first frame update
    private void Start()
    {
        body = GetComponent<Rigidbody>();

        // The target is chosen from the stable points by the current level's player position
        // index.
        targetPoint = SingletonForScripts<LevelsDataManager>.Instance.stablePointsForPlayer[
            SingletonForScripts<LevelsDataManager>.Instance.playerPositionPerLevel];
        speed = 25f;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement always follows the current facing at speed units per second, so Rotation's
        // heading alone decides the path.
        body.MovePosition(transform.position + transform.forward * speed * Time.deltaTime);
    
        Rotation();

    }

    void Rotation()
    {
        if (!moveTowardsTarget)
        {
            // A waypoint counts as reached within 2 units. After the last one, the target mode
            // starts and this frame skips turning.
            if (Vector3.Distance(transform.position, playerAIPath[index].position) < 2f)
            {
                index++;
                if (index >= playerAIPath.Length)
                {
                    moveTowardsTarget = true;
                    return;
                }
            }

            DifferenceResult = playerAIPath[index].position - transform.position;

            LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
            // Keeping only the y and w components leaves a turn about the vertical axis, so the
            // body stays level.
            LookTowardNextPoint.x = 0;
            LookTowardNextPoint.z = 0;
            // The heading eases toward the goal: at 60 fps, each frame closes about 8% (5/60) of
            // the remaining turn.
            transform.rotation =
                Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.deltaTime * turnSpeed);
        }
        else
        {
            distance = Vector3.Distance(transform.position, targetPoint.position);
            if (distance <= 1f)
            {
                return;
            }
            // This runs every frame between 30 and 1 unit, retriggering the animation and holding
            // speed at 15 instead of 25.
            if (distance < 30f)
            {
                SingletonForScripts<References>.Instance._playerController.playerAnimation.SlowRunAnimation();
                speed = 15;
            }
            DifferenceResult = targetPoint.position - transform.position;

            LookTowardNextPoint = Quaternion.LookRotation(DifferenceResult);
            LookTowardNextPoint.x = 0;
            LookTowardNextPoint.z = 0;
            transform.rotation =
                Quaternion.Lerp(transform.rotation, LookTowardNextPoint, Time.deltaTime * turnSpeed);
        }
    }
}
