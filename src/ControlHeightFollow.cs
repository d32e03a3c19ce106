/*
 * Every half second, sets the main camera's CameraFollow Height to NewHeight when the camera is
 * right of PositionX, and to MainHeight otherwise.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlHeightFollow : MonoBehaviour
{
	public float PositionX = 6;
	public float NewHeight = 0.1f;
	public float MainHeight = 0.52f;
	
	
	public System.Collections.IEnumerator Start ()
	{
		while (true)
		   {
		    // The else binds to the inner if, so neither height is set while there is no main
		    // camera.
		    if(Camera.main) if(Camera.main.transform.position.x > PositionX )   ((CameraFollow) Camera.main.GetComponent(typeof(CameraFollow))).Height = NewHeight;
			else ((CameraFollow) Camera.main.GetComponent(typeof(CameraFollow))).Height = MainHeight;
				
		   yield return new WaitForSeconds(0.5f);
		   }
	}
}
