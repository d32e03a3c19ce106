/*
 * PositionSetter writes the given number into the attached Animator's integer parameter
 * "Position".
 */
using UnityEngine;

 [System.Serializable]
public class od : MonoBehaviour
{
	
	public virtual  void  PositionSetter ( int PositionNumber  )   
	             
    {
		
		(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",PositionNumber);
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
