/*
 * Holds references to the player, the guards and the baskets, and runs a coroutine that waits in
 * 0.2-second steps for as long as once stays false.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Gate : MonoBehaviour
{
    public GameObject Player;
    
    public GameObject Guard;
    
    public GameObject Guard2;
    
    public GameObject Basket;
    
    public GameObject BasketFull;
    
    private bool once;

    public virtual IEnumerator Start()
    {
        while (!once)
        {
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void Main()
    {
    }
}
