using System;
using UnityEngine;

[Serializable]
public class ForgroundMove : MonoBehaviour
{
    public GameObject Player;
    
    private float PosNow;

    /// <summary>
    /// PosNow is stored here but never read by this class.
    /// </summary>
    public virtual void Start()
    {
        PosNow = transform.position.x;
    }

    /// <summary>
    /// Copies only the player's x each frame, keeping this object's y and z.
    /// </summary>
    public virtual void Update()
    {
        float a = Player.transform.position.x;
        Vector3 b = transform.position;
        float h;
        b.x = h = a;
        Vector3 i;
        transform.position = i = b;
    }

    public virtual void Main()
    {
    }
}
