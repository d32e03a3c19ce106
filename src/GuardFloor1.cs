/*
 * Drives a guard. Until the vase's IfTouchPlayAnimation sets EndAnimBool, Update patrols it
 * between x = -24 and x = -4 at WalkSpeed. After that, the coroutine sets animator Position 3 and
 * faces the guard left, and Update moves it left at 4 units per second through once4. When it is
 * within one unit right of the player, it removes the last inventory item, activates the cinema
 * object, and deactivates and destroys itself.
 */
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

    public virtual IEnumerator Start()
    {
        while (!once)
        {
            // Polled every 0.1 seconds. A negative x scale faces the guard left, matching the
            // leftward patrol.
            if (((IfTouchPlayAnimation) Vase.GetComponent(typeof (IfTouchPlayAnimation))).EndAnimBool == true)
            {
                ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 3);
                Vector3 scale = transform.localScale;
                scale.x = -0.1115915f;
                transform.localScale = scale;
                once = true;
            }

            yield return new WaitForSeconds(0.1f);
        }

        while (once == true)
        {
            // While the guard is more than one unit right of the player, once4 tells Update to
            // move it left. The loop resumes at most once per frame despite the 0.01-second wait.
            if (!(transform.position.x <= Player.transform.position.x + 1))
            {
                Vector3 scale = transform.localScale;
                scale.x = -0.1115915f;
                transform.localScale = scale;
                once4 = true;
            }
            else
            {
                once4 = false;
                // Removes the entry at the last index of the Inventory on Cam.
                if (Cam)
                    ((Inventory) Cam.GetComponent(typeof (Inventory))).item.RemoveAt(((Inventory) Cam.GetComponent(typeof (Inventory))).item.Count - 1);
                Cinema.SetActive(true);
                // Deactivating the object stops this coroutine and Update straight away. Destroy
                // then removes the object after 0.5 seconds.
                gameObject.SetActive(false);
                Destroy(gameObject, 0.5f);
                once = false;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }

    public virtual void Update()
    {
        if (once4 == true)
        {
            Vector3 position = transform.position;
            // The chase speed is a fixed 4 units per second, independent of WalkSpeed.
            position.x = transform.position.x - 4*Time.deltaTime;
            transform.position = position;
        }

        // The patrol runs only until the vase animation ends; after that, only the chase moves the
        // guard.
        if (!((IfTouchPlayAnimation) Vase.GetComponent(typeof (IfTouchPlayAnimation))).EndAnimBool)
        {
            // once3 holds the patrol direction. While false, the guard walks left until x reaches
            // -24, which sets it. While true, the guard walks right until x reaches -4, which
            // clears it. For example, starting at x = -10, the guard walks to -24, turns, walks to
            // -4 and turns again.
            if (!(transform.position.x <= -24))
            {
                if (!once3)
                {
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 4);
                    Vector3 scale = transform.localScale;
                    scale.x = -0.1115915f;
                    transform.localScale = scale;
                    Vector3 position = transform.position;
                    position.x = transform.position.x - WalkSpeed*Time.deltaTime;
                    transform.position = position;
                }
            }
            else
                once3 = true;

            if (!(transform.position.x >= -4))
            {
                if (once3 == true)
                {
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 4);
                    Vector3 scale = transform.localScale;
                    scale.x = 0.1115915f;
                    transform.localScale = scale;
                    Vector3 position = transform.position;
                    position.x = transform.position.x + WalkSpeed*Time.deltaTime;
                    transform.position = position;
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
