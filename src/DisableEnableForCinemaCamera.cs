/*
 * While this object is active, the player cannot walk and the main camera's inventory, pause menu
 * and Type text are off. OnEnable switches them off and OnDisable restores them, so toggling the
 * object brackets a cutscene.
 */
using UnityEngine;

[System.Serializable]
public class DisableEnableForCinemaCamera : MonoBehaviour
{
	public GameObject Player ;


	public GameObject MainCam;


	

















	public void OnEnable ()
	{


		((PointGo2)Player.GetComponent("PointGo2")).DisableWalking=true;


		MainCam.GetComponent<Inventory> ().Showing = false ;



		MainCam.GetComponent<TouchPauseMenu> ().enabled = false;


		MainCam.GetComponent<Type> ().ShowText = false;



	}






	public void OnDisable ()
	{
		((PointGo2)Player.GetComponent("PointGo2")).DisableWalking=false;
		
		MainCam.GetComponent<Inventory> ().Showing = true ;
		
		

		MainCam.GetComponent<TouchPauseMenu> ().enabled = true;
		
		
		MainCam.GetComponent<Type> ().ShowText = true;

	}

}
