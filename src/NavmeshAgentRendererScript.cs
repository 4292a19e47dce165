/*
 * Pauses the parent's NavMeshAgent while this renderer is off-camera and resumes it when visible.
 * Both are skipped if the agent is inactive or disabled.
 */
using UnityEngine;

public class NavmeshAgentRendererScript : MonoBehaviour
{
    private UnityEngine.NavMeshAgent _navmeshAgent;


    // Use this for initialization
    void Start()
    {
        _navmeshAgent = GetComponentInParent<UnityEngine.NavMeshAgent>();
    }


    void OnBecameVisible()
    {
        if (_navmeshAgent.isActiveAndEnabled)
        {
            _navmeshAgent.Resume();
        }
    }

    void OnBecameInvisible()
    {
        if (_navmeshAgent.isActiveAndEnabled)
        {
            _navmeshAgent.Stop();
        }
    }
}
