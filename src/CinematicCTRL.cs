/*
 * Runs a one-shot cutscene as a coroutine that steps through phases, reusing the once flag to end
 * each one, while OnGUI draws a black overlay whose alpha the phases steer through fadeDir. The
 * cutscene starts when LetsStart is set or when Player crosses this object's x from the side given
 * by ComeFromLeft. Gameplay is then suspended, Player and OtherCharacter are moved aside and
 * CinemaObjects are shown. When this object's Dialogue reports Finished, the screen fades to
 * black, gameplay is restored at the PlayerCinema and OtherCinema positions, the screen fades back
 * in, and the object deactivates itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CinematicCTRL : MonoBehaviour
{
    /// <summary>
    /// Setting this from outside starts the cutscene wherever the player stands; the first phase
    /// reads it every 0.02 s.
    /// </summary>
    public  bool LetsStart = false;
    /// <summary>
    /// When true, the cutscene triggers once the player's x passes to the right of this object;
    /// when false, once it passes to the left.
    /// </summary>
    public bool ComeFromLeft; 

    public GameObject CinemaObjects;
    public GameObject Player;
	
	public GameObject PlayerCinema;
	public GameObject OtherCharacter;
	public GameObject OtherCinema;
    public GameObject MainCamera;
    public GameObject CinemaCamera;

    /// <summary>
    /// Written to the "Position" integer of this object's Animator when the cutscene starts.
    /// </summary>
    public int AnimPosNumber;

    //------FADE EFFECT ---------------------//
    public Texture2D fadeOutTexture; // texture that will overlay the screen. This can be a black image or a loading graphic
    public float fadeSpeed = 2; // the fading speed
    private int drawDepth = -1000; // the texture's order in the draw hierarchy: a low number means it renders on top
    private float alpha; // the texture's alpha value between 0 and 1
    private int fadeDir; // the direction to fade: in =-1 or out = 1
    /// <summary>
    /// Phase flag for Start: each phase loop runs while the flag has one value and ends by flipping
    /// it, which lets the next loop, waiting on the opposite value, begin.
    /// </summary>
    private bool once = true;
    /// <summary>
    /// Stays false until a trigger fires, so no overlay is drawn before the cutscene.
    /// </summary>
    private bool GuiShow =false;

    public GameObject ObjToActive;
    public GameObject ObjToDeactive;

	public GameObject MusicPlayerObj;

	public System.Collections.IEnumerator Start ()
	{		   
        // Phase one polls every 0.02 s for any of three trigger conditions; each runs the same
        // setup and ends the phase.
        while (once == true)
            {
                if(LetsStart == true)
                    {
                    GuiShow = true;
                    // Starting at alpha 1 with fadeDir -1 shows a black screen that then fades in
                    // over the cinema scene.
                    alpha = 1;
                    fadeDir = -1;
					// MusicRandom is disabled here and re-enabled when gameplay returns in phase
					// three.
					if(MusicPlayerObj) ((MusicRandom) MusicPlayerObj.GetComponent(typeof(MusicRandom))).enabled = false;
                    ((Animator) GetComponent(typeof(Animator))).SetInteger("Position",AnimPosNumber);
                    ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Inventory) MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                    ((TouchPauseMenu) MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                    ((Camera) MainCamera.GetComponent(typeof(Camera))).enabled = false;
                    // Player and OtherCharacter are shifted 100 units down rather than
                    // deactivated; phase three places them at the cinema markers instead of
                    // shifting them back.
                    Player.transform.position = new Vector3(Player.transform.position.x,Player.transform.position.y - 100,Player.transform.position.z);
					if(OtherCharacter) OtherCharacter.transform.position = new Vector3(OtherCharacter.transform.position.x,OtherCharacter.transform.position.y - 100,OtherCharacter.transform.position.z);

                    CinemaObjects.SetActive (true); 
                    once = false;
                    }
                    
                if(ComeFromLeft == true) if(Player.transform.position.x > transform.position.x)
                    {
                    GuiShow = true;
                    alpha = 1;
                    fadeDir = -1;
					if(MusicPlayerObj) ((MusicRandom) MusicPlayerObj.GetComponent(typeof(MusicRandom))).enabled = false;
                    ((Animator) GetComponent(typeof(Animator))).SetInteger("Position",AnimPosNumber);
                    ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Inventory) MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                    ((TouchPauseMenu) MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                    ((Camera) MainCamera.GetComponent(typeof(Camera))).enabled = false;
                    Player.transform.position = new Vector3(Player.transform.position.x,Player.transform.position.y - 100,Player.transform.position.z);
					if(OtherCharacter) OtherCharacter.transform.position = new Vector3(OtherCharacter.transform.position.x,OtherCharacter.transform.position.y - 100,OtherCharacter.transform.position.z);
					

                    CinemaObjects.SetActive (true);   
                    once = false;
                    }
                if(!ComeFromLeft)  if(Player.transform.position.x < transform.position.x)
                    {
                    GuiShow = true;
                    alpha = 1;
                    fadeDir = -1;
					if(MusicPlayerObj) ((MusicRandom) MusicPlayerObj.GetComponent(typeof(MusicRandom))).enabled = false;
                    ((Animator) GetComponent(typeof(Animator))).SetInteger("Position",AnimPosNumber);
                    ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Inventory) MainCamera.GetComponent(typeof(Inventory))).Showing = false;
                    ((TouchPauseMenu) MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = false;
                    ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).enabled = false;
                    ((Camera) MainCamera.GetComponent(typeof(Camera))).enabled = false;
                    Player.transform.position = new Vector3(Player.transform.position.x,Player.transform.position.y - 100,Player.transform.position.z);
					if(OtherCharacter) OtherCharacter.transform.position = new Vector3(OtherCharacter.transform.position.x,OtherCharacter.transform.position.y - 100,OtherCharacter.transform.position.z);

                    CinemaObjects.SetActive (true);
                    once = false;
                   	}
                 yield return new WaitForSeconds(0.02f);       

            }

        // Phase two waits for the Dialogue component on this object to report Finished, then sets
        // fadeDir to 1 to start the fade to black.
        while (once == false)
            {             
                if(((Dialogue) GetComponent(typeof(Dialogue))).Finished == true)
                        {
                        fadeDir = 1;
                        once = true;			
                        }
            yield return new WaitForSeconds(0.01f);
            }

        // Phase three waits until the overlay is fully opaque; OnGUI clamps alpha and snaps it to
        // 1 past 0.9, so the alpha >= 1 test is reached.
        while (once == true)
            {				
                if(alpha >= 1)
                    {					
					if(MusicPlayerObj) ((MusicRandom) MusicPlayerObj.GetComponent(typeof(MusicRandom))).enabled = true;
                    ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
                    // The camera and the player take PlayerCinema's x and y but keep their own z.
                    MainCamera.transform.position = new Vector3(PlayerCinema.transform.position.x,MainCamera.transform.position.y,MainCamera.transform.position.z);
                    MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,PlayerCinema.transform.position.y,MainCamera.transform.position.z);
                    ((Inventory) MainCamera.GetComponent(typeof(Inventory))).Showing = true;
                    ((TouchPauseMenu) MainCamera.GetComponent(typeof(TouchPauseMenu))).enabled = true;
                    ((Type) MainCamera.GetComponent(typeof(Type))).ShowText = true;
                    ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).enabled = true;
                    Player.transform.position = new Vector3(PlayerCinema.transform.position.x,Player.transform.position.y,Player.transform.position.z);
                    Player.transform.position = new Vector3(Player.transform.position.x,PlayerCinema.transform.position.y,Player.transform.position.z);
					if(OtherCharacter)
					{
						// OtherCharacter moves to OtherCinema's x and y and is then activated.
						OtherCharacter.transform.position = new Vector3(OtherCinema.transform.position.x,OtherCharacter.transform.position.y,OtherCharacter.transform.position.z);
						OtherCharacter.transform.position = new Vector3(OtherCharacter.transform.position.x,OtherCinema.transform.position.y,OtherCharacter.transform.position.z);	
						OtherCharacter.SetActive (true); 
					}
                    CinemaObjects.SetActive (false); 
                    if(ObjToActive) ObjToActive.SetActive (true);
                    if(ObjToDeactive) ObjToDeactive.SetActive (false);
                    ((Camera) MainCamera.GetComponent(typeof(Camera))).enabled = true;
                    once = false;

                    }
            yield return new WaitForSeconds(0.01f);
            }

        // Phase four holds the black screen for 1 second, then starts the fade in; the loop runs a
        // single pass.
        while (!once)
            {
            yield return new WaitForSeconds(1);
            fadeDir = -1;  
            once = true;
            yield return new WaitForSeconds(0.01f);
            }     
    
         // Phase five deactivates this GameObject once the overlay is fully clear, which also
         // stops this coroutine and OnGUI.
         while (once == true)
            {
            
                if(alpha <= 0)
                    {
                        gameObject.SetActive (false); 
                        once = false;    
                    }      
            yield return new WaitForSeconds(0.01f);
            }     

	}
	
    /// <summary>
    /// Draws the overlay only after a trigger; alpha moves only in the direction fadeDir gives it,
    /// which Start sets.
    /// </summary>
    public void OnGUI()
    {
        if(GuiShow == true)
        {
        // At fadeSpeed 2, a full fade from 1 to 0 takes about half a second; OnGUI can run several
        // times per frame, so the step is taken in the repaint pass alone.
        if (Event.current.type == EventType.Repaint) alpha += fadeDir * fadeSpeed * Time.deltaTime;
        // Clamping keeps alpha in 0 to 1, so the alpha >= 1 and alpha <= 0 checks in Start can be
        // met.
        alpha = Mathf.Clamp01(alpha);

        // GUI.color tints fadeOutTexture black with the current alpha.
        GUI.color = new Color(0, 0, 0,alpha); 
        GUI.depth = drawDepth; 
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeOutTexture);
        // When fading out, any value above 0.9 snaps to 1; at fadeSpeed 2 and 60 repaints per
        // second each step is about 0.033, so the last three steps are skipped.
        if(alpha > 0.9f)if(fadeDir == 1) alpha = 1;
        // When fading in, any value below 0.02 snaps to 0, the value phase five waits for.
        if(alpha < 0.02f) if(fadeDir == -1) alpha = 0;
        }

    }
	
}
