/*
 * Moves the object to the cursor, 10 units from the camera, while the left button is held, timing
 * the hold and logging once the object is over 100 units from where the press started.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {

	
	public Camera Cam;

	public Vector3 FirstPos;

	public float Fasele;

	public float Timer;

	// Use this for initialization
	void Start () {
		



	}
	
	// Update is called once per frame
	void Update () {

		// Measured before this frame's move, so it reflects the previous frame's position.
		Fasele = Vector3.Distance(transform.position,FirstPos);

		if(Input.GetMouseButtonUp(0) == true)
		{
			Timer = 0;

		}


		if(Input.GetMouseButtonDown(0) == true)
		{
			FirstPos = Cam.ScreenToWorldPoint(Input.mousePosition);
		}

		if (Input.GetMouseButton(0)) {

						Timer += 1 * Time.deltaTime;

						transform.position = Cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z + 10));
								
								if(Fasele > 100)
								{
										Debug.Log("Yes!!");
								}

				} 
				
		}


}
