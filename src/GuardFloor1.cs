using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GuardFloor1 : MonoBehaviour
{
    public GameObject Vase;
    
    public GameObject Player;
    
    public GameObject Cinema;
    
    public bool Ok;
    
    public float WalkSpeed;
    
    private bool once;

    private bool once2;
    
    private bool once3;
    
    private bool once4;
    
    public GameObject Cam;

    /// <summary>
    /// First waits for the vase animation to end, then chases the player until within 1 unit on x.
    /// </summary>
    public virtual IEnumerator Start()
    {
        while (!once)
        {
            if (((IfTouchPlayAnimation) Vase.GetComponent(typeof (IfTouchPlayAnimation))).EndAnimBool == true)
            {
                ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 3);
                float i;
                float a = i = -0.1115915f;
                Vector3 j;
                Vector3 b = j = transform.localScale;
                float r;
                b.x = r = a;
                Vector3 x;
                transform.localScale = x = b;
                once = true;
            }

            yield return new WaitForSeconds(0.1f);
        }

        while (once == true)
        {
            if (!(transform.position.x <= Player.transform.position.x + 1))
            {
                float aa;
                float g = aa = -0.1115915f;
                Vector3 _as;
                Vector3 h = _as = transform.localScale;
                float bb;
                h.x = bb = g;
                Vector3 by;
                transform.localScale = by = h;
                once4 = true;
            }
            else
            {
                once4 = false;
                if (Cam)
                    ((Inventory) Cam.GetComponent(typeof (Inventory))).item.RemoveAt(((Inventory) Cam.GetComponent(typeof (Inventory))).item.Count - 1);
                Cinema.SetActive(true);
                gameObject.SetActive(false);
                // Deactivated first so the guard stops at once; the object is destroyed half a
                // second later.
                Destroy(gameObject, 0.5f);
                once = false;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// While chasing, the guard moves left at a fixed 4 units per second. Before the vase falls, it
    /// patrols between x = -24 and x = -4 at WalkSpeed, and once3 sets the direction.
    /// </summary>
    public virtual void Update()
    {
        float a;
        Vector3 b;
        float g;
        Vector3 h;
        float i;
        Vector3 j;
        float r;
        Vector3 x;
        float y;
        Vector3 z;
        if (once4 == true)
        {
            a = transform.position.x - 4*Time.deltaTime;
            b = transform.position;
            float _as;
            b.x = _as = a;
            Vector3 bb;
            transform.position = bb = b;
        }

        if (!((IfTouchPlayAnimation) Vase.GetComponent(typeof (IfTouchPlayAnimation))).EndAnimBool)
        {
            // Walks left until reaching x <= -24, then flips once3 so the next branch walks it
            // back right.
            if (!(transform.position.x <= -24))
            {
                if (!once3)
                {
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 4);
                    g = -0.1115915f;
                    h = transform.localScale;
                    float _do;
                    h.x = _do = g;
                    Vector3 gg;
                    transform.localScale = gg = h;
                    i = transform.position.x - WalkSpeed*Time.deltaTime;
                    j = transform.position;
                    float _if;
                    j.x = _if = i;
                    Vector3 _in;
                    transform.position = _in = j;
                }
            }
            else
                once3 = true;

            // Walks right while x < -4; reaching -4 clears once3 and the guard turns left again.
            if (!(transform.position.x >= -4))
            {
                if (once3 == true)
                {
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 4);
                    r = 0.1115915f;
                    x = transform.localScale;
                    float me;
                    x.x = me = r;
                    Vector3 ok;
                    transform.localScale = ok = x;
                    y = transform.position.x + WalkSpeed*Time.deltaTime;
                    z = transform.position;
                    float _or;
                    z.x = _or = y;
                    Vector3 rr;
                    transform.position = rr = z;
                }
            }
            else
                once3 = false;
        }
    }

    public virtual void Main()
    {
    }
}
