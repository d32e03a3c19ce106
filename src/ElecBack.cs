/*
 * Polls every half second until the player passes this object's x position. It then clears
 * darkness and the torch on the player's FlashLight, plays powerback and activates Lightt.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ElecBack : MonoBehaviour
{
	public GameObject Player ;
	public GameObject Lightt;
	
	bool once ;

	public IEnumerator Start()
	{

		while(once==false)
		{
			
			
		
			
			
			
			if (Player.transform.position.x > transform.position.x) {


						
						((FlashLight)Player.GetComponent ("FlashLight")).IsItDark = false;
				
						((FlashLight)Player.GetComponent ("FlashLight")).TorchIsOn = false;
						AudioController.Play ("powerback", 1f,  0 ,  0);

						Lightt.SetActive (true);
						// Ends the while loop, so the switch happens only once.
						once = true;
				
				}
			
			
			yield return new WaitForSeconds (.5f); 
			
			
		}
		
		
		
		
		
		
		
		
		
		
	}
	
	
}
