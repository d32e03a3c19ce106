/*
 * Turns a press-and-hold on this object into a one-time action. While the cursor stays within 0.4
 * world units of it horizontally and the player's PointGo2 reports MidAnimation, the scanner shows
 * and Timer counts seconds. Once the count passes MaxSecond, ObjeToActive appears and the named
 * components are switched on or off.
 */
using UnityEngine;
using System.Collections;

public class LongTouch : MonoBehaviour {


	public GameObject Player;

	public Camera MainCam;

	public GameObject ObjeToActive;

	public GameObject Scanner;

	bool check;

	public float Second;
	public int MaxSecond = 3;

	bool once = false;
	bool once2 = false;

	public string[] ComponentToActive;
	public string[] ComponentToDeactive;

	void Update () {

		if(Second == 0)
		{
			Scanner.SetActive(false);
			if(GetComponent<AudioSource>())
			GetComponent<AudioSource>().enabled = false;
		}

		bool ok = true;

		if(Mathf.Abs(MainCam.ScreenToWorldPoint(Input.mousePosition).x- transform.position.x) < 0.4f)
		{
						if (Input.GetMouseButton (0) && check == ok && Player.GetComponent<PointGo2>().MidAnimation == ok) {
				
				StartCoroutine(Scan());
						// once keeps Timer from restarting during a hold; OnMouseUp clears it
						// after half a second.
						if(!once && Second == 0)
						{

							StartCoroutine("Timer");
							once = true;

						}
			
				} 
				
		}

		else
		{
					// Moving off the object resets the count and clears check, so Timer's loop
					// ends at its next tick.
					Second = 0;
					check = false;
					Scanner.SetActive(false);
					if(GetComponent<AudioSource>())
					GetComponent<AudioSource>().enabled = false;
		}
		
		// Timer adds 1 before each one-second wait, so with MaxSecond 3 the count reaches 4 about
		// three seconds after Timer starts.
		if(Second > MaxSecond && !once2)
		{
			ObjeToActive.SetActive(true);

			for(int j=0 ; j < ComponentToActive.Length ; j++)
			{
				(GetComponent(ComponentToActive[j]) as Behaviour).enabled = true;
			}
			for(int j=0 ; j < ComponentToDeactive.Length ; j++)
			{
				(GetComponent(ComponentToDeactive[j]) as Behaviour).enabled = false;
			}


				      
			once2  = true;

		}
						
				
		
		}
	
	void OnMouseDown()
	{

					check = true;

	}
	
	IEnumerator OnMouseUp()
	{

					check = false;
					StopCoroutine("Timer");
					Second = 0;
					Scanner.SetActive(false);
					if(GetComponent<AudioSource>())
					GetComponent<AudioSource>().enabled = false;
					yield return new WaitForSeconds(0.5f);
					once = false;

	}

	IEnumerator Timer()
	{

					bool ok = true;
					Second = 0;

					while(check == ok)
		{
		
			Second +=1;

			yield return new WaitForSeconds(1);
		}
	}

	IEnumerator Scan()
	{
					Scanner.SetActive(false);
					yield return new WaitForSeconds(1);
					Scanner.SetActive(true);
					if(GetComponent<AudioSource>())
					GetComponent<AudioSource>().enabled = true;
	}
	
}
