/*
 * While Following is true, eases the camera each frame so the target sits at viewport x 0.5 plus
 * Distance, with the camera's y held Height above the target.
 */
using UnityEngine;

 [System.Serializable]
public class SimpleCameraFollow : MonoBehaviour
{
	
	public  bool Following ;
	
	public  float dampTime ;
	
	public  Transform target ;
	
	public  float Height ;
	
	public  float Distance ;
	
	private  Vector3 point ;
	
	private  Vector3 delta ;
	
	private  Vector3 destination ;
	
	private  float speed ;
	
	public SimpleCameraFollow() 
	{
		
		Following = true;
		
		dampTime = 0.3f;
		
	}
	
	public virtual  void  Update (  )   {
		
		 bool bbc = true;
		
		if (Following == bbc )
		{
			
		delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f + Distance, 0.5f, transform.position.z));
		
		destination = transform.position + delta;
		
		destination.y = target.transform.position.y + Height;
		
		// Lerp by deltaTime times dampTime: at 60 fps with 0.3, each frame closes 0.5% of the gap.
		transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * dampTime);
		
		}
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
