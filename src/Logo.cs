/*
 * Draws the assigned texture stretched over the whole screen on every GUI pass.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public Texture yourtexture;
	
	public void OnGUI() {
		
		GUI.depth = 1000;
     GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), yourtexture);
		
	}
}
