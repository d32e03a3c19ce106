/*
 * Polls every 0.2 seconds for a one-time cutscene trigger. When it fires, it stops the player
 * walking, sets the animator Position to 102, snaps the player to a fixed x and facing, and
 * activates the cinema object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FirstCamera : MonoBehaviour
{
    public GameObject Player;
    
    public GameObject Obelisk;
    
    public GameObject Police1;
    
    public GameObject Cinema;
    
    public bool CheckVase;
    
    private bool once;

    public virtual IEnumerator Start()
    {
        while (!once)
        {
            // The tests run in order: the player within one unit of the obelisk on x, then either
            // CheckVase or the first police object within 2 units of x = -5.266, then
            // PointGo2.AnimBool. For example, a player at x = -4.5 with the obelisk at -5.2 passes
            // the first test.
            if (Obelisk)
                if (!(Mathf.Abs(Player.transform.position.x - Obelisk.transform.position.x) >= 1))
                    if (CheckVase == true || !(Mathf.Abs(Police1.transform.position.x - -5.266f) >= 2))
                        if (((PointGo2) Player.GetComponent(typeof (PointGo2))).AnimBool == true)
                        {
                            ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = true;
                            ((Animator) Player.GetComponent(typeof (Animator))).SetInteger("Position", 102);
                            // Unity hands back position and scale as copies, so each is edited in
                            // a local and then written back.
                            Vector3 position = Player.transform.position;
                            position.x = -4.966f;
                            Player.transform.position = position;
                            Vector3 scale = Player.transform.localScale;
                            scale.x = -0.09530669f;
                            Player.transform.localScale = scale;
                            Cinema.SetActive(true);
                            once = true;
                        }

            // A missing or destroyed obelisk ends the loop, so the coroutine stops polling without
            // firing.
            if (!Obelisk)
                once = true;
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void Main()
    {
    }
}
