/*
 * Re-applies the current screen size in fullscreen on start and saves it, with default effects and
 * graphics settings, to PlayerPrefs. Each frame it updates a smoothed, rounded FPS value. finalFPS
 * stays -1 until two seconds after start, then copies FPS. Button resets finalFPS and loads
 * "00.Attention" after 1.5 seconds in total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class ResolutionChanger : MonoBehaviour
{
	float  deltaTime = 0.0f;
	
	public Font FarsiFont;
	
	public GUIStyle TextStyle;
	public GUIStyle FPSStyle;
	
	public string Text1;
	
	public float FPS ;
	public float finalFPS;
	public float FpsX;
	public float FpsY;
	public float TextX;
	public float TextY;
	public float ResX;
	public float ResY;
	string Graphic ;
	float ScWidth;
	float ScHeight;
	float SaveChange;
	
	
	
			public virtual IEnumerator Start (){
		Screen.SetResolution(Screen.width,Screen.height, true);
		
		ScWidth = Screen.width;
		ScHeight = Screen.height;
		
		PlayerPrefs.SetFloat("ResW", Screen.width);
		PlayerPrefs.SetFloat("ResH", Screen.height);
		PlayerPrefs.SetString("fx","on");
		PlayerPrefs.SetString("Graphic","High");
		PlayerPrefs.Save();
		
		finalFPS = -1;
		yield return new WaitForSeconds (2);
		finalFPS = FPS;
	}
		public virtual void  Update (){
		
		// Moves 10% of the way toward the latest frame time, so 0.02 toward 0.01 gives 0.019,
		// which is about 53 FPS.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
		FPS = 1.0f / deltaTime;
		FPS = Mathf.RoundToInt(FPS);
	}
	
			public virtual IEnumerator Button (){
		yield return new WaitForSeconds (0.5f);	
		finalFPS = -1;
		SaveChange = 1;
		yield return new WaitForSeconds(1);
		Application.LoadLevel("00.Attention");
	}
	
	public virtual void  Main (){
	}
}
