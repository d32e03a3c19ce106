/*
 * PositionSet writes its argument into the attached Animator's integer parameter "Position";
 * AnimPosNumber is not read in this class.
 */
using UnityEngine;

 [System.Serializable]
public class PositionSetOnEvent : MonoBehaviour
{
	
	public  int AnimPosNumber;
	
	public virtual  void  PositionSet ( int PositionNumber  )   
	             
    {
		
		(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",PositionNumber);
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
