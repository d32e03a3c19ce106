/*
 * Shows a nine-second countdown on this object's Text once StartTimer is set. Start loops forever,
 * playing AudioName every second and switching to AudioName2 once the countdown has finished. At
 * zero, Finished is set, the Cinema animator gets Position 1 and the text becomes a drink prompt.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class DrinkCounter : MonoBehaviour
{

	public  GameObject Cinema;


	private int Sec;
	public bool once =true;

	private float endTime;
	
	private string TimeShow;

	public bool StartTimer;

	public string AudioName; 
	public string AudioName2; 

	private bool Finished ;


	public IEnumerator  Start()
	{
		bool sa = true ;
		while(true)

		{


			if(Finished==sa)
			{
			
				
				AudioController.Play(AudioName2,1f,  0, 0); 

			}
			
			
			if(Finished==false)
			{
				

				AudioController.Play(AudioName,1f,  0, 0); 
				
				
			}

		
			yield return new WaitForSeconds (1f); 
			
		}


	}
	
	
	
	
	
	
	
	
	
	

	public void Update()
	{

		bool sa = true ;



		if (StartTimer==sa) {




				if (once==sa) 

				{
				// once makes endTime get set only on the first frame that StartTimer is true.
				endTime = Time.time + 9   ;

					
					once=false;	
				}






				// Rounded up, so the display shows 9 right after start and reaches 0 at 9 s.
				int Sec = Mathf.CeilToInt(endTime - Time.time)   ;





				// Fires on every frame while Sec rounds up to 0, not just once.
				if (Sec ==0) 

				{

					Finished=true;



					((Animator)Cinema.GetComponent("Animator")).SetInteger("Position",1);
				}
					

				
				// After zero passes, Sec goes negative; clamping keeps later logic at 0.
				if (Sec<0) {




						
					Sec=0;
				}








				if (Finished==false) 

				{

					// Sec is at most 9, so one digit after "00:0" is enough, e.g. "00:07".
					TimeShow = Sec.ToString();

					((Text)GetComponent("Text")).text = "00:0"+TimeShow;



				}

				if (Finished==sa)
				
				{

					((Text)GetComponent("Text")).text =  	"Drink     Red!" ;
				}


		}
			}


	
	

	}
