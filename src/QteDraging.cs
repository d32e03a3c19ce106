/*
 * Runs a swipe quick-time event through the Animator's Position parameter. QteStart sets Position
 * 99, slows time and audio pitch to 0.2 and opens an input window. Update measures each
 * left-button press and release; a release that goes the configured way, far and fast enough, sets
 * Pushed, and the next frame sets Position 0, restores normal speed and marks Done. QteEnd closes
 * the window at once and, when Done is still false, restores the time scale, mutes the AudioSource
 * and sends Position to SceneNumber.
 */
using UnityEngine;
using System;

 [System.Serializable]
public class QteDraging : MonoBehaviour
{
	
	public  bool Vertical ;
	
	public  bool RightToLeft ;
	
	public  bool UpToDown ;
	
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
	
	private  float GameSpeed;
	
	public virtual  void  Start (  )   {
		
                                     AudioListener.volume = 1;
                                     
	}
	
	public virtual  void  Awake (  )   
	{
		
		// Time.timeScale is global and carries over a scene load, so this clears any slow motion
		// left from before.
		Time.timeScale = 1;
		
		audio.pitch = 1;
		
		audio.volume = 1;
		
	}
	
	public virtual  void  QteStart ( int SceneNumber  )   {
		
		(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",99);
		
		Time.timeScale = 0.2f;
		
		audio.pitch = 0.2f;
		
		Done = false;
		
		TimeToPushBtn = true;
		
		
	}
	
	public virtual  void  QteEnd ( int SceneNumber  )   {
		
		TimeToPushBtn = false;
		
		if (Done == false)
		{
			
			Time.timeScale = 1;
			
			audio.volume = 0;
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", SceneNumber);
			
		}
	}
	
	public virtual  void  Update (  )   {
		
		 bool bbc = true;
		
		// A swipe that set Pushed is applied here on the following frame, and only while the
		// window is still open.
		if ((Pushed == bbc) && (TimeToPushBtn == bbc))
		{
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",0);
			
			Time.timeScale = 1;
			
			audio.pitch = 1;
			
			Done = bbc;
			
			Pushed = false;
			
		}
		
		if (Input.GetMouseButton(0))
		{
			
			// Frames held; the release must come in under 150 frames for a swipe to count.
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
				
				// Thresholds use integer division of Screen.height: on a 480 pixel tall screen the
				// swipe must exceed 160 pixels with less than 120 of sideways drift.
				if ((UpToDown==bbc) && (MouseDownPos.y > MouseUpPos.y) && (dist > Screen.height / 3) && (Timer < 150) && (XxDist < Screen.height / 4))
				{
					
					Pushed = bbc;
					
					// Logs how many frames the accepted swipe took.
					Debug.Log("<<<<<<" + Timer);
					
				}
				
				if ((UpToDown == false) && (MouseDownPos.y < MouseUpPos.y) && (dist > Screen.height / 3) && (Timer < 150) && (XxDist < Screen.height / 4))
				{
					
					Pushed = bbc;
					
					Debug.Log(">>>>>>>" + Timer);
					
				}
				
			}
			
			
			
			if (( Vertical == false ) && (TimeToPushBtn == bbc))
			{
				
				if ((RightToLeft == bbc) && (MouseDownPos.x > MouseUpPos.x) && (dist > Screen.height / 3) && (Timer < 150) && (YyDist < Screen.height / 4))
				{
					
					Pushed = bbc;
					
					Debug.Log("<<<<<<" + Timer);
					
				}
				
				if ((RightToLeft == false) && (MouseDownPos.x < MouseUpPos.x) && (dist > Screen.height / 3) && (Timer < 150) && (YyDist < Screen.height / 4))
				{
					
					Pushed = bbc;
					
					Debug.Log(">>>>>>" + Timer);
					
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
	
	public virtual  void  Main (  )   {
		
	}
	
}
