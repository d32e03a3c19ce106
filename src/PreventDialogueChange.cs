/*
 * Start, Update and Main are all empty, so the component does nothing at run time.
 */
using UnityEngine;

 [System.Serializable]
public class PreventDialogueChange : MonoBehaviour
{
	
	public virtual  void  Start (  )   
	{}
	
	public virtual  void  Update (  )   
	{}
	
	public virtual  void  Main (  )   {
		
	}
	
}
