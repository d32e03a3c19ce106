/*
 * Every 0.1 seconds, switches between wind1 and wind2 as the player crosses this object's x,
 * stopping the other sound.
 */
using UnityEngine;
using System.Collections;

public class WindDesert : MonoBehaviour {

	public GameObject Player;

	bool once = false;
	bool once2 = false;
	
	IEnumerator Start () {
		
		bool ok = true;
		// Starts from the player's side, so the wind of that side plays first.
		once2 = Player.transform.position.x > transform.position.x;
		
		while (!once) {
			
			
			// once2 true marks the left side, wind1's; a player exactly at this x triggers neither
			// branch.
			if (Player.transform.position.x < transform.position.x && !once2){
				
				AudioController.Play("wind1");
				AudioController.Stop("wind2",1);
				once2 = true;
				
			}
			
			if (Player.transform.position.x > transform.position.x && once2 == ok){
				
				AudioController.Play("wind2");
				AudioController.Stop("wind1",1);
				once2 = false;
				
			}
			
			yield return new WaitForSeconds (0.1f);
			
		}
	}
}
