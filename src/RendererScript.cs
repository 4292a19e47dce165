/*
 * Switches this or the nearest parent's Animator on while the renderer is visible and off when no
 * camera sees it.
 */
using UnityEngine;

public class RendererScript : MonoBehaviour
{
    #region references

    private Animator _animator;

    #endregion

    #region methods

    // Use this for initialization
    void Awake()
    {
        _animator = GetComponentInParent<Animator>();
    }
    

    void OnBecameVisible()
    {
        _animator.enabled = true;
    }

    void OnBecameInvisible()
    {
        _animator.enabled = false;
    }

    #endregion
}
