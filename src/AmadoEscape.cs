/*
 * A MonoBehaviour whose constructor, Start, Update and Main all have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class AmadoEscape : MonoBehaviour
{
    public AmadoEscape()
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
