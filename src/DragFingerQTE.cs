/*
 * Detects a quick swipe. Timer counts frames while the button is held, and the press and release
 * positions give the total and per-axis distances. On release, a swipe longer than a third of the
 * screen height, shorter than 150 frames and drifting less than a quarter height on the other axis
 * is logged.
 */
using UnityEngine;

[System.Serializable]
public class DragFingerQTE : MonoBehaviour
{
	public bool IsVertical ;

	
	public Vector3 MousePos;
	


	public Vector3 MouseDownPos ;


	public Vector3 MouseUpPos ;

	public  int Timer;

	public float dist ;



	public float XxDist ;


	public float YyDist ;


	public void Update ()
	{
		bool sa = true ;






	if (Input.GetMouseButton(0))

	{



		Timer++;



	}





		if (Input.GetMouseButtonDown(0))

		{
		

			MouseDownPos = Input.mousePosition ;

	}

		if (Input.GetMouseButtonUp(0))

		{
			MouseUpPos= Input.mousePosition ;

			dist = Vector3.Distance(MouseDownPos,MouseUpPos);
	

			XxDist = Mathf.Abs (MouseDownPos.x - MouseUpPos.x);
	

			YyDist = Mathf.Abs (MouseDownPos.y - MouseUpPos.y);


			if (IsVertical == sa) {



				// Integer division: on a 1080-pixel-high screen, dist must exceed 360 and the x
				// drift must stay under 270.
				if (dist > Screen.height / 3  && Timer < 150 && XxDist < Screen.height/4) {

						Debug.Log ("YESSSSS"+Timer);




}


}




			if(IsVertical==false) {
						if (dist > Screen.height / 3 && Timer < 150 && YyDist < Screen.height/4 ) {

						Debug.Log ("YESSSSS ==  "+ Timer);


				}



		}


			
			// Reset on every release, so each swipe is timed from zero.
			Timer=0;


		}






}
}
