/*
 * Each frame while Following, eases the camera so that target sits at a horizontal viewport offset
 * of Distance from centre and at Height above the target. It also shrinks the main camera's
 * orthographic size while the target's PlayerFoot reports Run, and grows it back to MaxZoom
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class CameraFollow : MonoBehaviour
{
    public bool Following = true;

	public float dampTime = 0.3f;
    public Transform target;
    public float Height;
	public float Distance;

	private Vector3 point;
	private Vector3 delta;
	private Vector3 destination;
	private float speed;

    public float MaxZoom = 1.75f;
    public float ZoomSpeed = 0.2f;	

    public void Update()
    {
		if(Following == true)
		{
			//----------------Smooth----------------------//
 			delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f + Distance , 0.5f, transform.position.z));
			destination = transform.position + delta;         
			destination.y = target.transform.position.y + Height;
		    // The Lerp factor is deltaTime times dampTime, so at 60 fps with 0.3 the camera covers
		    // about 0.5% of the remaining gap per frame.
		    transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * dampTime);			 
	
		    //---------------ZoomCamera--------------------//
			if(Camera.main) if(target.GetComponent<PlayerFoot>()) if(target.GetComponent<PlayerFoot>().Run)
			{
				if(Camera.main.orthographicSize > MaxZoom - 0.15f) Camera.main.orthographicSize = Camera.main.orthographicSize - ZoomSpeed * Time.deltaTime;
			}
			else
			{		
          		// The else pairs with the Run test, so a target without PlayerFoot gets no zoom
          		// change; once the size is within 0.01 of MaxZoom, it snaps to MaxZoom.
          		if(Camera.main.orthographicSize < MaxZoom -  0.01f) Camera.main.orthographicSize = Camera.main.orthographicSize + ZoomSpeed * Time.deltaTime;
          		if(Camera.main.orthographicSize > MaxZoom -  0.01f) Camera.main.orthographicSize = MaxZoom;	
			}	
		}
    }
}
