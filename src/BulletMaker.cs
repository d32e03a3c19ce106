/*
 * A MonoBehaviour whose constructor, Start, Update and Main all have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class BulletMaker : MonoBehaviour
{
    public BulletMaker()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
