/*
 * Sets Animator Position 1 at start when PlayerPrefs holds key "item" plus ItemNumber with
 * ItemNumber as its value, and under the same condition sets Position 2 on the first click only.
 */
using UnityEngine;

 [System.Serializable]
public class SecretPc : MonoBehaviour
{
	
	public  int ItemNumber ;
	
	private  bool once ;
	
	public virtual  void  Start (  )   
	             
    {
		
		// For ItemNumber 3 the key is "item3" and it must hold 3.
		if (PlayerPrefs.HasKey("item" + ItemNumber) && PlayerPrefs.GetInt("item" + ItemNumber) == ItemNumber)
		{
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 1);
			
		}
	}
	
	public virtual  void  OnMouseDown (  )   {
		
		 bool bbc = true;
		
		if (( once == false ) && (PlayerPrefs.HasKey("item" + ItemNumber) && PlayerPrefs.GetInt("item" + ItemNumber) == ItemNumber))
		{
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 2);
			
			once = bbc;
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
