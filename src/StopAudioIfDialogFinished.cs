/*
 * Checks the attached Dialogue's Finished flag every half second and, the first time it is true,
 * passes AudioName and FadeTime to AudioController.Stop and ends the loop.
 */
using UnityEngine;
using System.Collections;

 [System.Serializable]
public class StopAudioIfDialogFinished : MonoBehaviour
{
	
	public  string  AudioName ;
	
	public  float FadeTime ;
	
	 bool once; 
	
	    

public StopAudioIfDialogFinished() 
{
		
		once = true;
		
	}
	
	public virtual  IEnumerator Start (  )    {
		
		 bool bbc = true;
		
		
		while (once==bbc)
		{
			
			if ((GetComponent(typeof(Dialogue)) as Dialogue).Finished == bbc)
			{
				AudioController.Stop(AudioName,FadeTime);
				once = false;
				
			}
			
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
