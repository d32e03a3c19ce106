/*
 * Runs a tilt-controlled laser machine. Each frame the device's x acceleration positions Line and,
 * while Line is within Distance of GreenArea and LaserBeam is active, also moves Laser. When Laser
 * passes local x -5.72, the machine finishes once: it swaps sounds, hides Laser, ValueMeter and
 * BeamBtn, and shows EndButton. Beaming and a click on this object turn LaserBeam on and off; the
 * other methods return to the room, or reload the scene or save and load the menu after one
 * second.
 */
using UnityEngine;
using System.Collections;

 [System.Serializable]
public class TransformMachine : MonoBehaviour
{
	
	public  GameObject Laser ;
	
	public  float speed ;
	
	public  GameObject Line ;
	
	public  GameObject GreenArea ;
	
	public  float meghdar1 ;

	public  float Distance ;
	
	public  GameObject MainAnim ;
	
	public  GameObject EndButton ;
	
	public  GameObject BeamBtn ;
	
	public  string  AudioName ;
	
	private  bool once;
	
	private  bool once2;

	private  bool once3;
	
	public  GameObject LaserBeam ;
	
	public  GameObject ValueMeter ;
	
	public virtual  void  Update (  )   {
		
		 bool bbc = true;
		
		if((Laser.transform.localPosition.x < -5.72f)&&(once==false))
		{
			
			AudioController.Stop("hidrolik",0.5f);
			
			AudioController.Play(AudioName);
			
			Laser.SetActive(false);
			
			ValueMeter.SetActive(false);
			
			BeamBtn.SetActive(false);
			
			EndButton.SetActive(true);
			
			once = true;
			
		}
		
		// Reads the device's horizontal tilt.
		
		Vector3 dir = Vector3.zero;
		
		dir.x = Input.acceleration.x;
		
		
		
		// Only tilt with x between -1 and 0 moves Line: x -0.5 with meghdar1 2 puts it at local y
		// -0.25, and tilting the other way leaves it in place.
		if ((-dir.x > 0)&&(-dir.x < 1)) Line.transform.localPosition = new Vector3(Line.transform.localPosition.x , dir.x / meghdar1 ,Line.transform.localPosition.z);
		
		// Clamp acceleration vector to the unit sphere
		if (dir.sqrMagnitude > 1) dir.Normalize();
		
		// Make it move per second instead of per frame
		
		dir *= Time.deltaTime;
		
		// Move object
		
		if ((Mathf.Abs(Line.transform.position.y - GreenArea.transform.position.y) < Distance)&&(LaserBeam.activeInHierarchy==bbc)) 
        Laser.transform.Translate(dir * speed);
		
	}
	
	public virtual  void  BackToRoom (  )   
	{
		
		AudioController.Stop("hidrolik");
		
		AudioController.Play("transformBtn");
		
		(MainAnim.GetComponent(typeof(Animator)) as Animator).SetInteger("Position",2);
		
		// Deactivating this object also stops its Update.
		gameObject.SetActive(false);
		
	}
	
	public virtual  void  Beaming (  )   
	             
    {
		
		LaserBeam.SetActive(true);
		
	}
	
	public virtual  void  OnMouseDown (  )   
	             
    {
		
		LaserBeam.SetActive(false);
		
	}
	
	public virtual  void  ResetMachine (  )   
	             
    {
		
		StartCoroutine("Reset");
		
	}
	
	public virtual  IEnumerator Reset (  )   {
		
		AudioController.Play("transformBtn");
		
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	public virtual  void  Exit (  )   
	             
    {
		
		StartCoroutine("Exit2");
		
	}
	
	public virtual  IEnumerator Exit2 (  )   {
		
		// once3 is set only after the wait, save and load.
		if(once3==false)
		{
			
			AudioController.Play("UiBtn");
			
			yield return new WaitForSeconds(1);
			
			LevelSerializer.SaveGame("Game");
			
			Application.LoadLevel("02.MenuSound");
			
			once3 = true;
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
