/*
 * On start, makes all enabled colliders on this object and its children ignore collisions with one
 * another.
 */
using UnityEngine;

public class IgnoreCollider : MonoBehaviour
{

    void Start()
    {
        Collider[] colliders = GetComponentsInChildren<Collider>();
     
        for (int i = 0; i < colliders.Length; i++)
        {
            for (int j = 0; j < colliders.Length; j++)
            {
                // Both loops cover every ordered pair, including a collider with itself; a pair is
                // skipped if either collider is disabled.
                if (colliders[j].enabled && colliders[i].enabled)  Physics.IgnoreCollision(colliders[i], colliders[j]);
            }
        }
    }
}
