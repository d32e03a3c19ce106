/*
 * Runs four polling phases in order, using once as the phase flag: each phase flips it to let the
 * next loop start. First, when LabFuse is gone, the power goes down and ObjToActive is hidden.
 * Second, when FuseFake becomes active, the power comes back. Third and fourth wait for both caps
 * to be active and for the player's x to be below 1.3 or above 0.5, then replace ArashBefore with
 * ArashLaser.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElectricityControl : MonoBehaviour
{

	public GameObject Player ;


	public GameObject CapsFull1 ;


	public GameObject CapsFull2 ;


	public GameObject LabFuse ;


	public GameObject FuseFake ;


	public GameObject ArashLaser;


	public GameObject ArashBefore ;

	public GameObject[] ObjToActive;
	
	bool once ;

	


	public IEnumerator Start()
	{
		bool sa = true ;


		while(once==false)
		{
			





			// A destroyed or null GameObject compares equal to false, so this waits for the fuse
			// object to be removed.
			if(LabFuse == false)
			{
				
				AudioController.Play("powerdown",1f,  0 ,  0);


				((FlashLight)Player.GetComponent("FlashLight")).IsItDark=true;



				for (int i = 0 ; i < ObjToActive.Length; i++) {
					ObjToActive [i].SetActive (false);
				}




				once=true;



			}	

			yield return new WaitForSeconds (.25f); 
			
		}





		while(once==sa)
		{



			// Waits for FuseFake to appear in the active hierarchy before turning the lights and
			// objects back on.
			if (FuseFake.activeInHierarchy==true)
			{
				
			AudioController.Play("tvonoff",1f,  0 ,  0);


				((FlashLight)Player.GetComponent("FlashLight")).IsItDark=false;


					for (int i = 0 ; i < ObjToActive.Length; i++) {
						ObjToActive [i].SetActive (true);
					}
					
					

					once=false;


			}
			
			yield return new WaitForSeconds (.3f); 
			
			
			
			
			
		}
		
		




		while(once==false)
		{
			



			// The laser swaps in during this phase only if the player is left of x 1.3 while both
			// caps are full.
			if (CapsFull1.activeInHierarchy==true && CapsFull2.activeInHierarchy==true )


			{




				if(Player.transform.position.x < 1.3f)



					{
			
					ArashBefore.SetActive(false);


					ArashLaser.SetActive(true);
					once=true;


					}




			}








			// If either cap is inactive, the phase still ends without the swap, and the last loop
			// keeps waiting for both caps.
			if (CapsFull1.activeInHierarchy==false || CapsFull2.activeInHierarchy==false)


			{
				


					once=true;
					
				
				
				
			}


			yield return new WaitForSeconds (.3f); 
			
			
		}





		while(once==sa)
		{
			
			
			
			
			if (CapsFull1.activeInHierarchy==true && CapsFull2.activeInHierarchy==true )
				
				
			{
				
				
								
// Here the player must be right of x 0.5; the loop runs until the swap happens.
if(Player.transform.position.x > .5f)
			{
				
				ArashBefore.SetActive(false);


				ArashLaser.SetActive(true);
				once=false;


				
				}
				
			
			
			
			}
			



			
			yield return new WaitForSeconds (.3f); 
			

		}



}
}
