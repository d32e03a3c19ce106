/*
 * Keeps this object's x equal to the player's x on every frame, leaving y and z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class ForgroundMove : MonoBehaviour
{
    public GameObject Player;
    
    private float PosNow;

    public virtual void Start()
    {
        PosNow = transform.position.x;
    }

    public virtual void Update()
    {
        Vector3 position = transform.position;
        // Player must be assigned, because it is read on every frame.
        position.x = Player.transform.position.x;
        transform.position = position;
    }

    public virtual void Main()
    {
    }
}
