/*
 * Spins the object forever about its local up and right axes by RotateYSpeed and RotateXSpeed
 * degrees per step.
 */
using UnityEngine;
using System.Collections;

 [System.Serializable]
public class RotateCube : MonoBehaviour
{
	
	public  float RotateYSpeed ;
	
	public  float RotateXSpeed ;
	
	public RotateCube() 
	
	{
		
		RotateYSpeed = 0.1f ;
		
		RotateXSpeed = 0.1f ;
		
	}
	
	public virtual  IEnumerator Start (  )   {
		
		while (true)
		{
			
			transform.Rotate(Vector3.up * RotateYSpeed);
			
			transform.Rotate(Vector3.right * RotateXSpeed);
			
			// A coroutine resumes at most once per frame, so this gives one step per frame: 0.1
			// degrees at 60 fps is 6 degrees per second.
			yield return new WaitForSeconds(0.01f);
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
