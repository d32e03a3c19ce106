/*
 * Each GUI pass draws a full-screen black overlay whose opacity is the public alpha, clamped to
 * 0..1; nothing here changes alpha.
 */
using UnityEngine;

[System.Serializable]
public class FadeByAnim : MonoBehaviour
{
	int drawDepth      = -1000;
	
	public float alpha = 0;
	

	
	public void OnGUI ()
	{






		alpha =  Mathf.Clamp01(alpha);






		GUI.color = new Color(0, 0, 0, alpha);
		
		GUI.depth = drawDepth;


		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);



	}
}
