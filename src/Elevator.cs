/*
 * Runs an elevator exit. Start polls in three stages, using once2 as the stage flag. First it
 * opens the doors when Colliderr is gone. Then, if GoNextLevel is set, it waits for the player to
 * come within 0.2 units in x, locks walking and closes the doors. After a further 1.2 s it sets
 * ReadyToGo. ReadyToGo starts OnGUI fading a black overlay in and Update lowering the global
 * listener volume. When the overlay is opaque, and with FadeAudio also once the volume is near
 * zero, GoLevel loads LevelToGo a second later. The once flag keeps GoLevel from starting twice.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Elevator : MonoBehaviour
{
	public GameObject Player;


	public GameObject amd;


	public GameObject Colliderr ;
	
	bool once;


	public float fadeSpeed  ;
	
	float alpha = 0;


	public string LevelToGo;

	public  bool FadeAudio ;

	public bool ReadyToGo;


	public string OpenAnim ;
	public string CloseAnim ;

	public bool GoNextLevel ;


		bool once2;

	
	
	/// <summary>
	/// Defaults only; serialized inspector values replace them after construction.
	/// </summary>
	public Elevator ()
	{

	fadeSpeed = 1f;

	FadeAudio = true;


	OpenAnim="ElevatorOpen";
	CloseAnim="ElevatorClose";


	GoNextLevel = true ;
		}

	public IEnumerator Start()
	{


		bool sa = true ;
		



		// Update lowers this global volume before loading, so it is restored to full here.
		AudioListener.volume=1f;






	

		while(once2==false)
		{
	
	
			
			
			if(Colliderr == false)
			{
				

				((Animation)amd.GetComponent("Animation")).Play(OpenAnim);





				once2=true;



			}	
			
			yield return new WaitForSeconds (.1f); 
			
		}







		while(once2==sa)
		{



			if (GoNextLevel==sa) {

							if (Mathf.Abs (Player.transform.position.x - transform.position.x) < .2f) {


									((PointGo2)Player.GetComponent ("PointGo2")).DisableWalking = true;

									((Animation)amd.GetComponent ("Animation")).Play (CloseAnim);
				
						
									once2 = false ;





							}	




			}
			
			yield return new WaitForSeconds (.1f); 
			
			
		}






		while(once2==false)
		{





						


			yield return new WaitForSeconds (1.2f); 

			ReadyToGo=true;

			once2=true;


			
			yield return new WaitForSeconds (.1f); 
			
		}
		
		
		

		
		
		
	}
	
	
	
	void  Update ()
	{
		bool sa = true ;
		
		
		if (GoNextLevel==sa && ReadyToGo==sa)
		{
			if (FadeAudio==sa)
			{
				

			if (AudioListener.volume>0)

			{

				// At fadeSpeed 1 the volume falls by 1/8 per second, about 8 s from 1 to 0.
				AudioListener.volume -= fadeSpeed * Time.deltaTime/8;
				
	

								
			}		
				
			
			
			// The overlay takes about 10 s at fadeSpeed 1, so it is usually the last condition to
			// be met.
			if (alpha > 0.99f && once == false && AudioListener.volume < 0.01f) {


					StartCoroutine (GoLevel());
				
					once = true;

				
				
					}
			}





			// Without FadeAudio the volume still drops, but the load waits only on the overlay.
			if (FadeAudio==false)
			{
				




				if (AudioListener.volume>0)
					
				{
					
					AudioListener.volume -= fadeSpeed * Time.deltaTime/8;
					
					
					
					
				}			
				
				
				
				if (alpha > 0.99f && once == false) {
					
					
					StartCoroutine (GoLevel());
					
					once = true;
					
					
					
				}
			}
			
		}
		
	}
	
	


	public IEnumerator GoLevel ()
	{
		
		// One more second at full black before the scene changes.
		yield return new WaitForSeconds(1f); 
		Application.LoadLevel (LevelToGo);
	}
	
	void OnGUI()
	{

		bool sa = true ;


		
		if (ReadyToGo==sa)  {
			
			// Repaint-only, at fadeSpeed/10 per second: alpha 0.1 per second at fadeSpeed 1,
			// reaching 0.99 after about 9.9 s.
			if (Event.current.type == EventType.Repaint) alpha += fadeSpeed /10 * Time.deltaTime;

			alpha = Mathf.Clamp01(alpha);

			GUI.color = new Color(0, 0, 0, alpha);


			GUI.depth = -1000;

			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);

			if (alpha > 0.99f) {
				alpha = 1.0f;



			}

		}
	}
	
}
