/*
 * Ends a cutscene with a full-screen black fade, started once, either when the Dialogue component
 * on this object reports Finished or when EndByEvent is called. OnGUI draws a black overlay whose
 * alpha moves in the direction of fadeDir. fadeOut fades to black and waits, then switches from
 * the cinema camera back to the main camera and turns its pause menu, text and inventory back on.
 * It then lets the player walk again, toggles the listed objects, fades back out and deactivates
 * this object. The once flag is shared by Update and EndByEvent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CinematicCtrlSimple : MonoBehaviour
{

	public float WaitTime;
	public GameObject Player ;

	public  Camera MainCamera ;
	public GameObject CinemaCam ;
	public GameObject[] ObjToActive;
	public GameObject[] ObjToDeactive;
	
	float fadeSpeed = 1f;
	
	int drawDepth = -1000;


	float alpha = 1f;
	int fadeDir = 0;

	bool once;

	public bool FadeIn;

	public bool HidePlayer;
	
	
	void Update () {

		bool sa = true ;

		if(GetComponent("Dialogue") && once==false && ((Dialogue)GetComponent("Dialogue")).Finished==sa)
		{


			StartCoroutine(fadeOut());
			once=true;
		}

	}
	
	void OnGUI()
	{
		// Alpha changes only on Repaint because OnGUI runs several times per frame; at fadeSpeed
		// 1, going from 0 to 1 takes about one second.
		if (Event.current.type == EventType.Repaint) alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha =  Mathf.Clamp01(alpha);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);

		// Snaps the last few percent so the fade ends fully opaque or fully clear.
		if(alpha > 0.9f && fadeDir == 1) {
			alpha = 1.0f;
			}
		if(alpha < 0.02f && fadeDir == -1) {
			alpha = 0.0f;
		}
	}
	
	public IEnumerator fadeOut() {

		bool sa = true ;

		fadeDir = 1;		
		// 1.9 s is enough for the one-second fade to finish before the cameras swap under full
		// black.
		yield return new WaitForSeconds (1.9f);

		CinemaCam.gameObject.GetComponent<Camera>().enabled = false;

		if (MainCamera) {
			MainCamera.GetComponent<Camera> ().enabled = true;
			MainCamera.GetComponent<TouchPauseMenu> ().enabled = true;

			MainCamera.GetComponent<Type> ().ShowText = true;

			MainCamera.GetComponent<Inventory> ().Showing = true ;


		
				}

		if (Player) {

			
			((PointGo2)Player.GetComponent("PointGo2")).cutanim=0;

			Player.GetComponent<PointGo2> ().DisableWalking= false;

		
			if (HidePlayer==sa) {


				// With HidePlayer set, the player is lifted 3 units on y.
				Player.transform.position = new Vector3(Player.transform.position.x,(Player.transform.position.y + 3f),Player.transform.position.z);
				
					}
				}



		for (int i = 0 ; i < ObjToActive.Length; i++) {


						ObjToActive[i].SetActive (true);

				}
		
				for (int i = 0 ; i < ObjToDeactive.Length; i++) {
						ObjToDeactive [i].SetActive (false);
				}


		fadeDir = -1;		
		yield return new WaitForSeconds (1.9f);
		// Waits for the fade back to clear before disabling the object, which also stops its OnGUI
		// overlay.
		gameObject.SetActive (false);
		
	}


	public void EndByEvent ()
	{
		// once keeps this and the dialogue's end from running two overlapping fades.
		if(once==false)
		{
			StartCoroutine(fadeOut());
			once=true;
		}
	}



	
}
