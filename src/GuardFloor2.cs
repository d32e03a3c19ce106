/*
 * Polls every 0.2 seconds until the brick object is gone while the AlisterCounter timer has not
 * finished, then freezes the player. From then on, Update walks the guard left at Speed with
 * animator Position 5. Once the guard is within one unit right of the player, it activates the
 * cinema object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GuardFloor2 : MonoBehaviour
{
    public GameObject Player;
    
    public GameObject Cinema;
    
    public GameObject Timer;
    
    public GameObject Brick;
    
    public float Speed;
    
    private bool once;

    public virtual IEnumerator Start()
    {
        while (!once)
        {
            // !Brick is true once the brick has been destroyed or was never assigned.
            if (!((AlisterCounter) Timer.GetComponent(typeof (AlisterCounter))).TimeFinished && !Brick)
            {
                ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = true;
                once = true;
            }

            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void Update()
    {
        if (once == true)
        {
            // Clearing once when the guard arrives stops the movement and keeps Cinema from being
            // activated more than once.
            if (!(transform.position.x <= Player.transform.position.x + 1))
            {
                ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 5);
                Vector3 scale = transform.localScale;
                scale.x = -0.1115915f;
                transform.localScale = scale;
                Vector3 position = transform.position;
                position.x = transform.position.x - Speed*Time.deltaTime;
                transform.position = position;
            }
            else
            {
                Cinema.SetActive(true);
                once = false;
            }
        }
    }

    public virtual void Main()
    {
    }
}
