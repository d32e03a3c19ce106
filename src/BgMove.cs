/*
 * Moves its GameObject along X by speed units per second and destroys it once X drops below 64.
 */
using UnityEngine;

[System.Serializable]
public class BgMove : MonoBehaviour
{
    public float speed;

    public BgMove()
    {
    }

    public virtual void Update()
    {
        // At X exactly 64 the object still moves, and only a negative speed ever carries it below
        // the limit.
        if (!(transform.position.x >= 64)) Destroy(gameObject);
        else
        {
            transform.position = new Vector3(
                transform.position.x + speed * Time.deltaTime,
                transform.position.y,
                transform.position.z);
        }
    }

    public virtual void Main()
    {
    }
}
