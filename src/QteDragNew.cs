/*
 * Runs a swipe quick-time event on the attached Animator. QteStart picks a Motion value from the
 * direction flags, slows time and audio pitch to 0.15 and opens the input window. Update watches
 * each left-button press and release; a release that goes the configured way, far and fast enough,
 * sets Pushed, and the next frame turns that into success: Motion 0, normal speed and Done. QteEnd
 * closes the window after a short scaled wait and, if Done is still false, restores time, mutes
 * the AudioSource and sends the Animator to the given Position. QteButtonPushed applies the
 * success steps directly.
 */
using UnityEngine;
using System.Collections;
using System;

 [System.Serializable]
public class QteDragNew : MonoBehaviour
{
	
	public  bool Vertical ;
	
	public  bool RightToLeft ;
	
	public  bool UpToDown ;
	
	public  bool ShowButton ;
	
	private Vector3  MousePos;
	
	private Vector3  MouseDownPos;
	
	private Vector3  MouseUpPos;
	
	private  int Timer;
	
	private  float dist;
	
	private  float XxDist;
	
	private  float YyDist;
	
	private  int buttonNumber;
	
	private  bool TimeToPushBtn;
	
	private  bool Done;
	
	private  bool Pushed;
	
	public virtual  void  Start (  )   {
		
                                     AudioListener.volume = 1;
                                     
	}
	
	public virtual  void  Awake (  )   
	{
		
		// Time.timeScale is global and survives a scene load, so a reload started during the event
		// would otherwise begin at 0.15 speed.
		Time.timeScale = 1;
		
		audio.pitch = 1;
		
		audio.volume = 1;
		
	}
	
	public virtual  void  QteStart ( int SceneNumber  )   {
		
		 bool bbc = true;
		
		// Exactly one of the four direction cases matches any combination of Vertical with
		// UpToDown or RightToLeft; with ShowButton set, Motion is 105 instead.
		if (!ShowButton)
		{
			
			if ((Vertical == bbc) && (UpToDown == bbc))
			{
				
				(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",101);
				
			}
			
			if ((Vertical == bbc) && (UpToDown == false))
			{
				
				(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",102);
			}
			
			if (( Vertical == false ) && (RightToLeft == bbc))
			{
				
				(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",103);
				
			}
			
			if ( (Vertical == false ) &&  (RightToLeft == false ))
			{
				
				(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",104);
				
			}
		}
		
		if (ShowButton == bbc)
		{
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",105);
			
		}
		
		Time.timeScale = 0.15f;
		
		audio.pitch = 0.15f;
		
		Done = false;
		
		TimeToPushBtn = true;
		
	}
	
	public virtual  IEnumerator QteEnd ( int SceneNumber  )   {
		
		// WaitForSeconds counts scaled time, so at a time scale of 0.15 this 0.1 second wait lasts
		// about 0.67 real seconds.
		yield return new WaitForSeconds(0.1f);
		
		TimeToPushBtn = false;
		
		if (Done == false)
		{
			
			Time.timeScale = 1;
			
			audio.volume = 0;
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", SceneNumber);
			
		}
	}
	
	/// <summary>
	/// Unlike the swipe path in Update, this does not check TimeToPushBtn.
	/// </summary>
	public virtual  void  QteButtonPushed (  )   {
		
		 bool bbc = true;
		
		(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",0);
		
		Time.timeScale = 1;
		
		audio.pitch = 1;
		
		Done = bbc;
		
		Pushed = false;
		
	}
	
	public virtual  void  Update (  )   {
		
		 bool bbc = true;
		
		if ((Pushed == bbc) && (TimeToPushBtn == bbc))
		{
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Motion",0);
			
			Time.timeScale = 1;
			
			audio.pitch = 1;
			
			Done = bbc;
			
			Pushed = false;
			
		}
		
		if (Input.GetMouseButton(0))
		{
			
			// Counts frames while the button is held; a swipe must be released in under 150
			// frames, about 2.5 seconds at 60 fps.
			Timer++;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			
			MouseDownPos = Input.mousePosition;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			
			MouseUpPos = Input.mousePosition;
			
			dist = Vector3.Distance(MouseDownPos, MouseUpPos);
			
			XxDist = System.Math.Abs(MouseDownPos.x - MouseUpPos.x);
			
			YyDist = System.Math.Abs(MouseDownPos.y - MouseUpPos.y);
			
			
			if ((Vertical == bbc) && (TimeToPushBtn == bbc))
			{
				
				// Screen.height is an int, so the thresholds use integer division: on a 480 pixel
				// tall screen the swipe must exceed 160 pixels and drift sideways less than 120.
				if ((UpToDown==bbc) && (MouseDownPos.y > MouseUpPos.y) && (dist > Screen.height / 3) && (Timer < 150) && (XxDist < Screen.height / 4))
				{
					
					Pushed = bbc;
				}
				
				if ((UpToDown==false) && (MouseDownPos.y < MouseUpPos.y) && (dist > Screen.height / 3) && (Timer < 150) && (XxDist < Screen.height / 4))
				{
					
					Pushed = bbc;
				}
				
			}
			
			if (( Vertical == false ) && (TimeToPushBtn == bbc))
			{
				
				if ((RightToLeft == bbc) && (MouseDownPos.x > MouseUpPos.x) && (dist > Screen.height / 3) && (Timer < 150) && (YyDist < Screen.height / 4))
				{
					
					Pushed = bbc;
				}
				
				if ((RightToLeft == false) && (MouseDownPos.x < MouseUpPos.x) && (dist > Screen.height / 3) && (Timer < 150) && (YyDist < Screen.height / 4))
				{
					
					Pushed = bbc;
				}
				
			}
			
			Timer = 0;
		}
	}
	
	public virtual  void  SlowMotionStart ( float SlowMotionSpeed  )   {
		
		Time.timeScale = SlowMotionSpeed;
		
		audio.pitch = SlowMotionSpeed;
		
	}
	
	public virtual  void  SlowMotionEND (  )   {
		
		Time.timeScale = 1;
		
		audio.pitch = 1;
		
	}
	
	public virtual  void  Reset (  )   
	             
    {
		
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	public virtual  void  Exit (  )   
	             
    {
		
		LevelSerializer.SaveGame("Game");
		
		Application.LoadLevel("02.MenuSound");
		
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
