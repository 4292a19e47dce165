using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the rider along its facing at translateSpeed while enabled, steers it sideways by tilt
/// once canTilt is set, and keeps the main camera behind it.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float translateSpeed;
    public bool canTilt;

    [HideInInspector]
    public PlayerAnimation playerAnimation;

    private Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
        playerAnimation = GetComponent<PlayerAnimation>();
    }

    void Update()
    {
        transform.position += transform.forward * translateSpeed * Time.deltaTime;
        if (canTilt)
        {
            // Steering scales with the speed, so a halted horse does not slide sideways.
            transform.position += transform.right * Input.acceleration.x * UserPrefs.SenstivityValue * translateSpeed * Time.deltaTime;
        }
        // CameraDistanceController reads this to draw the camera back while the horse moves.
        anim.SetFloat("MovementFactor", translateSpeed);

        // The camera stays Variables.cameraDistance behind the rider, at its own height.
        Transform mainCamera = SingletonForScripts<References>.Instance.MainCamera;
        Vector3 behind = transform.position - transform.forward * Variables.cameraDistance;
        mainCamera.position = new Vector3(behind.x, mainCamera.position.y, behind.z);
        mainCamera.rotation = transform.rotation;
    }

    /// <summary>
    /// Slows the horse by 10 a second until it stands.
    /// </summary>
    public IEnumerator StopPlayerOnLevelComplete()
    {
        while (translateSpeed > 0f)
        {
            translateSpeed = Mathf.MoveTowards(translateSpeed, 0f, 10f * Time.deltaTime);
            yield return null;
        }
    }
}
