/*
 * Handles projectile hits and removal. The bullet is destroyed when no camera renders it or when
 * its X exceeds DistanceLimit. On a 2D trigger, Target hits play an animator state chosen by
 * KhTarget.Life, and at zero or less Life they add 14 to GunRange.Score. Magazine hits play an
 * animation chosen by TargetMove.Life, and at zero or less Life they add 10 to GunRange.Bullet.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
    private float moveSpeed;
    private Vector3 moveDirection = Vector3.right;
    private Vector3 moveToward;
    public float DistanceLimit;

    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    public virtual void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Target")
        {
            // Positive Life sets Position to 998 and removes only the bullet, so the target stays.
            if (!(((KhTarget)coll.gameObject.GetComponent(typeof(KhTarget))).Life <= 0))
            {
                ((Animator)coll.gameObject.GetComponent(typeof(Animator))).SetInteger("Position", 998);
                Destroy(gameObject);
            }

            // The two Life tests are complementary, so exactly one branch runs; this class reads
            // Life and never changes it.
            if (!(((KhTarget)coll.gameObject.GetComponent(typeof(KhTarget))).Life > 0))
            {
                ((Animator)coll.gameObject.GetComponent(typeof(Animator))).SetInteger("Position", 997);
                GunRange.Score = GunRange.Score + 14;
                Destroy(gameObject);
                // The one-second delay lets the 997 state start before the target is removed.
                Destroy(coll.gameObject, 1);
            }
        }

        if (coll.gameObject.tag == "Magazine")
        {
            if (!(((TargetMove)coll.gameObject.GetComponent(typeof(TargetMove))).Life <= 0))
            {
                ((Animation)coll.gameObject.GetComponent(typeof(Animation))).Play("TargetGetHit");
                Destroy(gameObject);
            }

            if (!(((TargetMove)coll.gameObject.GetComponent(typeof(TargetMove))).Life > 0))
            {
                ((Animation)coll.gameObject.GetComponent(typeof(Animation))).Play("TargetDestroy");
                GunRange.Bullet = GunRange.Bullet + 10;
                Destroy(gameObject);
                Destroy(coll.gameObject, 1);
            }
        }
    }

    public virtual void Update()
    {
        if (!(transform.position.x <= DistanceLimit))
            Destroy(gameObject);
    }

    /// <summary>
    /// Unlike the 2D handler, this ignores Life: every Target hit plays TargetDestroy and scores
    /// 14.
    /// </summary>
    public virtual void OnTriggerEnter(Collider coll2)
    {
        if (coll2.gameObject.tag == "Target")
        {
            ((Animation)coll2.gameObject.GetComponent(typeof(Animation))).Play("TargetDestroy");
            GunRange.Score = GunRange.Score + 14;
            Destroy(gameObject);
            Destroy(coll2.gameObject, 1);
        }
    }

    public virtual void Main()
    {
    }
}
