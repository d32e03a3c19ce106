/*
 * Each frame copies the PassHolder string of the Password component on PassChecker into this
 * object's UI Text.
 */
using UnityEngine;

 [System.Serializable]
public class ScreenPanel : MonoBehaviour
{
	
	public  GameObject PassChecker ;
	
	public virtual  void  Update (  )   {
		
		(GetComponent(typeof(UnityEngine.UI.Text)) as UnityEngine.UI.Text).text = (PassChecker.GetComponent(typeof(Password)) as Password).PassHolder;
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
