/*
 * Keeps the torch failing in two stretches. While the player is left of this object, it is forced
 * off every 0.1 to 0.3 seconds. Later, between this object and a fixed x while MonsterGirl is
 * inactive, it is forced off every few seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Jumpper : MonoBehaviour {

	public GameObject Player;
	public GameObject MonsterGirl;
	bool once;
	bool once2;

	public Jumpper () {}

	public virtual IEnumerator Start (){
		while(!(once)) {
			// Re-arming once2 whenever the torch is back on plays torchdown once per failure, not
			// on every poll.
			if(Player.GetComponent<FlashLight>().TorchIsOn==true) once2 = false;
			if(!(Player.transform.position.x>=transform.position.x)) {
				Player.GetComponent<FlashLight>().TorchIsOn = false;
				if(!(once2)) {
					AudioController.Play("torchdown", 1f, 0, 0);
					once2 = true;
				}
			} else once = true;
			yield return new WaitForSeconds(Random.RandomRange(0.1f, 0.3f));
		}
		while(once==true) {
			if(Player.GetComponent<FlashLight>().TorchIsOn==true) once2 = false;
			if(!(Player.transform.position.x<=transform.position.x) && !(Player.transform.position.x>=-53.52128f) && !(MonsterGirl.activeInHierarchy)) {
				Player.GetComponent<FlashLight>().TorchIsOn = false;
				if(!(once2)) {
					AudioController.Play("torchdown", 1f, 0, 0);
					once2 = true;
				}
			} else once = false;
			// With int arguments, Random.Range excludes the maximum, so waits are whole seconds
			// from 4 to 11.
			yield return new WaitForSeconds(Random.Range(4, 12));
		}
	}
}
