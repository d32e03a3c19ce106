/*
 * Polls two lamp objects every 0.05 seconds and sets this sprite's alpha from their LampKey wait
 * flags: 0.3 when only Lamp waits, 0.03 when neither does, and 0 whenever UvLamp waits. The four
 * checks cover every combination of the two flags, so one of them applies on each pass.
 */
using UnityEngine;
using System.Collections;

 [System.Serializable]
public class SinaPassUv : MonoBehaviour
{
	
	public  GameObject Lamp ;
	
	public  GameObject UvLamp ;
	
	private  bool once ;
	
	public SinaPassUv() 
	
	{
		
		// The loop in Start runs while once is true; nothing in this class sets it false.
		once = true ;
		
	}
	
	public virtual  IEnumerator Start (  )   {
		
		 bool bbc = true;
		
		
		
		while (once==bbc)
		{
			
			if (((Lamp.GetComponent(typeof(LampKey)) as LampKey).wait==bbc) && ((UvLamp.GetComponent(typeof(LampKey)) as LampKey).wait == false))
			{
				
				 // SpriteRenderer.color returns a Color struct copy, so the changed alpha only
				 // shows after the copy is assigned back.
				 Color spriteColor = ( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				
				spriteColor.a = 0.3f;
				
				( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = spriteColor;
				
			}
			
			if (((Lamp.GetComponent(typeof(LampKey)) as LampKey).wait==false) && ((UvLamp.GetComponent(typeof(LampKey)) as LampKey).wait == bbc))
			{
				 Color spriteColor = ( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				
				spriteColor.a = 0;
				
				( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = spriteColor;
				
			}
			
			if (((Lamp.GetComponent(typeof(LampKey)) as LampKey).wait==bbc) && ((UvLamp.GetComponent(typeof(LampKey)) as LampKey).wait==bbc))
			{
				 Color spriteColor = ( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				
				spriteColor.a = 0;
				
				( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = spriteColor;
				
			}
			
			if (((Lamp.GetComponent(typeof(LampKey)) as LampKey).wait==false) && ((UvLamp.GetComponent(typeof(LampKey)) as LampKey).wait==false))
			{
				 Color spriteColor = ( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color;
				
				spriteColor.a = 0.03f;
				
				( gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = spriteColor;
				
			}
			
			// The wait is in scaled time, so a lower time scale slows the polling.
			yield return new WaitForSeconds(0.05f);
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
