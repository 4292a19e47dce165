/*
 * Enables the parent's NavMeshObstacle only while this object's renderer is visible to some
 * camera, and disables it while off-screen.
 */
using UnityEngine;

public class NavmeshObstacleRendererScript : MonoBehaviour
{
    #region references

    private UnityEngine.NavMeshObstacle _navmeshObstacle;

    #endregion

    #region methods

    // Use this for initialization
    void Start()
    {
        _navmeshObstacle = GetComponentInParent<UnityEngine.NavMeshObstacle>();
    }

    void OnBecameVisible()
    {
        _navmeshObstacle.enabled = true;
    }

    void OnBecameInvisible()
    {
        _navmeshObstacle.enabled = false;
    }

    #endregion
}
