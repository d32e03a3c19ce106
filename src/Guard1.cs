/*
 * Runs in three phases. It waits until the player comes near, then starts one of two dialogues
 * depending on which basket is present and freezes the player. It waits for that dialogue to
 * finish and unfreezes the player, then sets the animator Position back to 0. The once flag serves
 * as the phase marker, flipping true, false, then true.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Guard1 : MonoBehaviour
{
    public GameObject Player;
    
    public GameObject Body;
    
    public GameObject Basket;
    
    public GameObject BasketFull;
    
    private bool once;
    
    private bool once2;

    public virtual IEnumerator Start()
    {
        while (!once)
        {
            // Triggers when the player's x is less than one unit to the right of the guard, which
            // includes anywhere to the left.
            if (!(Player.transform.position.x >= transform.position.x + 1))
            {
                // If the empty basket exists and the full one is hidden, this guard's dialogue
                // starts. If the basket is gone and the full one is shown, the Body dialogue
                // starts. Any other combination keeps polling.
                if (Basket && !BasketFull.activeInHierarchy)
                {
                    ((Dialogue) GetComponent(typeof (Dialogue))).enabled = true;
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 1);
                    ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = true;
                    once = true;
                }

                if (!Basket && BasketFull.activeInHierarchy)
                {
                    ((Dialogue) Body.GetComponent(typeof (Dialogue))).enabled = true;
                    ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 1);
                    ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = true;
                    once = true;
                }
            }

            yield return new WaitForSeconds(0.1f);
        }

        // Both dialogues are checked, so Body must have a Dialogue even when this guard's dialogue
        // was the one started. Walking is restored when either reports Finished.
        while (once == true)
        {
            if (((Dialogue) GetComponent(typeof (Dialogue))).Finished == true)
            {
                ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = false;
                once = false;
            }

            if (((Dialogue) Body.GetComponent(typeof (Dialogue))).Finished == true)
            {
                ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = false;
                once = false;
            }

            yield return new WaitForSeconds(0.1f);
        }

        // Runs one time: setting once to true ends the loop right after the animator is reset to
        // Position 0.
        while (!once)
        {
            ((Animator) GetComponent(typeof (Animator))).SetInteger("Position", 0);
            once = true;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public virtual void Main()
    {
    }
}
