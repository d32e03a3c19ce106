/*
 * Runs a timed tap prompt. QteStart slows time and audio pitch to 0.2 and opens the press window.
 * A tap inside that window restores normal speed and sets Done. QteEnd closes the window and, if
 * no tap came, slows time to 0.1, mutes audio and sends the Animator to SceneNumber.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]
public class QTE : MonoBehaviour
{
	public int buttonNumber;
	public bool TimeToPushBtn;
	public bool Done;
	public bool Pushed;
	
	public virtual void  Awake (){
		// Time.timeScale is global, so this undoes a slowdown left by an earlier prompt.
		Time.timeScale = 1;
		audio.pitch = 1;
		audio.volume = 1;
	}
	
	public virtual void  Update (){
		// A tap counts as the press only while the prompt window is open.
		if(Input.GetMouseButtonDown(0) && TimeToPushBtn == true) Pushed = true;
		if(Pushed == true && TimeToPushBtn == true){
			((Animator)GetComponent(typeof(Animator))).SetInteger("Position",0);
			Time.timeScale = 1;
			audio.pitch = 1;
			Done = true;
			Pushed = false;
		}
	}
	public virtual void  QteStart ( int SceneNumber  ){
		((Animator)GetComponent(typeof(Animator))).SetInteger("Position",99);
		Time.timeScale = 0.2f;
		audio.pitch = 0.2f;
		Done = false;
		TimeToPushBtn = true;
	}
	public virtual void  QteEnd ( int SceneNumber  ){
		TimeToPushBtn = false;
		if(Done == false){
			Time.timeScale = 0.1f;
			audio.volume = 0;
			((Animator)GetComponent(typeof(Animator))).SetInteger("Position",SceneNumber);
		}
	}
	public virtual void  Main (){
	}
}
