/*
 * On the first click on this object, turns on every assigned object in the first group and turns
 * off every assigned one in the second; later clicks do nothing.
 */
using System;          // Required for Serializable  
using UnityEngine;     // Required for MonoBehaviour & GameObject

[Serializable]
public class ActiveDeactiveOnTouch : MonoBehaviour
{
    public GameObject ObjToActive1, ObjToActive2, ObjToActive3; // Object      to active 
	public GameObject ObjToDeactive1, ObjToDeactive2, ObjToDeactive3; // Object      to deactive 
	
	bool once;

    public void OnMouseDown()
    {
		if(!once) {
			// Unassigned slots test false and are skipped.
			if(ObjToActive1)
				ObjToActive1.SetActive(true);
			if(ObjToActive2)
				ObjToActive2.SetActive(true);
			if(ObjToActive3)
				ObjToActive3.SetActive(true);
			
			// Deactivation runs after activation, so an object set in both groups ends inactive.
			if(ObjToDeactive1)
				ObjToDeactive1.SetActive(false);
			if(ObjToDeactive2)
				ObjToDeactive2.SetActive(false);
			if(ObjToDeactive3)
				ObjToDeactive3.SetActive(false);
			
			once = true;
		}
    }
}
