/*
 * When the object starts, passes AudioName and FadeTime to AudioController.Stop a single time.
 */
using UnityEngine;

 [System.Serializable]
public class StopAudio : MonoBehaviour
{
	
	public  string  AudioName ;
	
	public  float FadeTime ;
	
	public virtual  void  Start (  )   
	{
		
		AudioController.Stop(AudioName,FadeTime);
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
