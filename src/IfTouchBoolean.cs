/*
 * Sets @bool to true while the mouse or a touch is held down on this object's collider and to
 * false on release. RequireComponent ensures a BoxCollider2D is present.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider2D))]
public class IfTouchBoolean : MonoBehaviour
{
    public bool @bool;

    public virtual void OnMouseDown()
    {
        @bool = true;
    }

    public virtual void OnMouseUp()
    {
        @bool = false;
    }

    public virtual void Main()
    {
    }
}
