/*
 * While the left button is held, appends the cursor's world point every 0.1 seconds and draws the
 * points as a line; releasing the button stops this and clears the line.
 */
using UnityEngine;
 
[RequireComponent(typeof(LineRenderer))]
public class LineDraw : MonoBehaviour {
 
    public LineRenderer lineRenderer;
    public Vector3[] myPoints;
 
    void Start ()
    {
		lineRenderer = this.GetComponent<LineRenderer>();
		lineRenderer.SetWidth(0.2F,0.2F);
    }
 
	void Update () {
	 
	 
	    if(myPoints != null)
		{
		   lineRenderer.SetVertexCount(myPoints.Length);
		   for(int i = 0;i<myPoints.Length;i++)
		 	lineRenderer.SetPosition(i,myPoints[i]);
	    }
		else
		  lineRenderer.SetVertexCount(0);
		
		if(Input.GetMouseButtonDown(0))
		 InvokeRepeating("AddPoint",0.1F,0.1F); 
		
		if(Input.GetMouseButtonUp(0))
		{
		 // With no argument, CancelInvoke stops every invoke pending on this component.
		 CancelInvoke();
		 myPoints = null;
		}
	}
	
	void AddPoint()
	{
		Vector3[] newArray = null;
	
	    int i = 0;
		if(myPoints == null)
		 newArray = new Vector3[1];
		else
		{
		  newArray = new Vector3[myPoints.Length+1];
	      // After this loop i equals the old length, or stays 0 when there were no points, so the
	      // new point goes in the last slot.
	      for( i = 0; i< myPoints.Length;i++)
	        {
		      newArray[i] = myPoints[i];
		    }
		}
	
		 Vector3 pos = Input.mousePosition;
         pos.z = 10; // select distance = 10 units from the camera
         newArray[i] = camera.ScreenToWorldPoint(pos);
		
		 myPoints = new Vector3[newArray.Length];
		
		 for(i = 0;i<myPoints.Length;i++)
	         myPoints[i] = newArray[i];
    }
}
