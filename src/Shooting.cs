/*
 * Switches a character between walking and a gun stance and fires shots from screen taps. OnGUI
 * draws a toggle button that flips GunSelected while the game is not paused and ChangeAbility is
 * set. Each frame with the gun selected, Update enters the stance once, sets the camera Distance
 * from the facing side and, after ReadyShoot and ShootFinish(1), turns a valid tap into one of
 * three shot Positions chosen by its height. With the gun deselected and ChangeAbility set, it
 * leaves the stance.
 */
using UnityEngine;

 [System.Serializable]
public class Shooting : MonoBehaviour
{
	
	public  bool ChangeAbility ;
	
	public  bool GunSelected ;
	
	private  Texture GunIcon ;

	public  Texture UseGunIcon ;
	
	public  Texture NoGunIcon ;

	public  bool once ;
	
	private  bool ReadyToShoot ;
	
	private  bool ShootFinished ;
	
	public virtual  void  OnGUI (  )   {
		
		 bool bbc = true;
		
		if ( Camera.main && (((Camera.main.GetComponent(typeof(TouchPauseMenu)) as TouchPauseMenu).isPaused) == false) && ChangeAbility == bbc)
		{
			
			GUI.depth = -800;
			
			// Scales the GUI so coordinates are in an 800 by 480 layout; on a 1600 by 960 screen
			// the 64 unit button draws 128 pixels wide at (24, 820).
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
			
			if (GUI.Button(new Rect(12, 410, 64, 64), GunIcon, string.Empty))
            GunSelected = !GunSelected;
		}
	}
	
	public virtual  void  PositionSetter ( int PositionNumber  )   
	             
    {
		
		(GetComponent(typeof(Animator)) as Animator).SetInteger("Position",PositionNumber);
		
	}
	
	public virtual  void  ReadyShoot ( int Ready  )   
	             
    {
		
		ReadyToShoot = true;
		
	}
	
	public virtual  void  ShootFinish ( int Finish  )   
	             
    {
		
		// Only 1 and 0 change ShootFinished; any other value leaves it as it is.
		if (Finish == 1)
		{
			
			ShootFinished = true;
		}
		
		if (Finish == 0)
		{
			
			ShootFinished = false;
			
		}
	}
	
	public virtual  void  Update (  )   {
		
		 bool bbc = true;
		
		if (GunSelected)
		{
			
			GunIcon = UseGunIcon;
			
			// Runs once per selection; once is cleared again when the gun is deselected with
			// ChangeAbility set.
			if (!once)
			{
				
				(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 200);
				
				(GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = bbc;
				
				ShootFinished = bbc;
				
				once = bbc;
				
			}
			
			if (Input.GetMouseButtonUp(0) && (((Camera.main.GetComponent(typeof(TouchPauseMenu)) as TouchPauseMenu).isPaused) == false) && (ReadyToShoot == bbc) && (ShootFinished == bbc))
			{
				
				// The braceless ifs nest: when FacingRight is false only taps on the right half
				// count, and when it is true only taps on the left half count.
				if ((GetComponent(typeof(PointGo2)) as PointGo2).FacingRight == false)
				if (Input.mousePosition.x > Screen.width / 2)
				{
					
					
					// Bounds are exclusive; on a 480 pixel tall screen the bands are about 75 to
					// 185 for 204, 185 to 295 for 202 and 295 to 405 for 203, and a tap outside
					// them or exactly on a bound fires nothing.
					if ((Input.mousePosition.y > Screen.height / 2.594f) && (Input.mousePosition.y < Screen.height / 1.627f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 202);
						
						ShootFinished = false;
					}
					
					if ((Input.mousePosition.y > Screen.height / 1.627f) && (Input.mousePosition.y < Screen.height / 1.185f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 203);
						
						ShootFinished = false;
					}
					
					if ((Input.mousePosition.y > Screen.height / 6.4f) && (Input.mousePosition.y < Screen.height / 2.594f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 204);
						
						ShootFinished = false;
					}
					
				}
				
				if ((GetComponent(typeof(PointGo2)) as PointGo2).FacingRight == bbc)
				if (Input.mousePosition.x < Screen.width / 2)
				{
					
					
					if ((Input.mousePosition.y > Screen.height / 2.594f) && (Input.mousePosition.y < Screen.height / 1.627f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 202);
						
						ShootFinished = false;
					}
					
					if ((Input.mousePosition.y > Screen.height / 1.627f) && (Input.mousePosition.y < Screen.height / 1.185f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 203);
						
						ShootFinished = false;
					}
					
					if ((Input.mousePosition.y > Screen.height / 6.4f) && (Input.mousePosition.y < Screen.height / 2.594f))
					{
						
						(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 204);
						
						ShootFinished = false;
					}
					
				}
				
			}
			
			
			// Set every frame while the gun is selected, so the CameraFollow Distance tracks
			// changes of facing.
			if ((GetComponent(typeof(PointGo2)) as PointGo2).FacingRight == false)
			((GetComponent(typeof(PointGo2)) as PointGo2).MainCamera.GetComponent(typeof(CameraFollow)) as CameraFollow).Distance = -0.35f;
			else
			((GetComponent(typeof(PointGo2)) as PointGo2).MainCamera.GetComponent(typeof(CameraFollow)) as CameraFollow).Distance = 0.35f;
			
			
		}
		else if (ChangeAbility==bbc)
		{
			
			// Repeats every frame while deselected, resetting Position to 299, re-enabling walking
			// and zeroing the camera Distance; with ChangeAbility false nothing is touched.
			GunIcon = NoGunIcon;
			
			ReadyToShoot = false;
			
			once = false;
			
			(GetComponent(typeof(Animator)) as Animator).SetInteger("Position", 299);
			
			(GetComponent(typeof(PointGo2)) as PointGo2).DisableWalking = false;
			
			((GetComponent(typeof(PointGo2)) as PointGo2).MainCamera.GetComponent(typeof(CameraFollow)) as CameraFollow).Distance = 0;
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
