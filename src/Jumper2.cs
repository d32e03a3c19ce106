/*
 * Stages a one-time monster encounter after the player passes a fixed x. The monster appears,
 * walking and the UI are locked, and the camera is pinned in a close view. When its dialogue ends
 * the torch button unlocks; turning the torch off hides the monster, and turning it on again
 * restores the inventory, pause menu and camera follow. Each phase is a loop polling every 0.05
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Jumper2 : MonoBehaviour {

	public GameObject Player;
	public GameObject Monster;
	bool once;
	bool once2;

	public Jumper2 () {}
	
	public virtual IEnumerator Start (){
		while(!(once)) {
			if(Player.GetComponent<FlashLight>().TorchIsOn==true) once2 = false;
			if(!(Player.transform.position.x<=-53.52128f)) {
				Monster.SetActive(true);
				AudioController.Play("monster2", 1f, 0, 0);
				Player.GetComponent<PointGo2>().DisableWalking = true;
				Camera.main.GetComponent<Inventory>().Showing = false;
				Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
				Camera.main.GetComponent<CameraFollow>().enabled = false;
				if(Camera.main) {
					Vector3 camPos = Camera.main.transform.position;
					camPos.y = 0;
					camPos.x = -52.73f;
					Camera.main.transform.position = camPos;
					Camera.main.orthographicSize = 1.2f;
				}
				Player.GetComponent<FlashLight>().ButtonNotWorking = true;
				once = true;
			}
			yield return new WaitForSeconds(0.05f);
		}
		while(once==true) {
			if(Monster.GetComponent<Dialogue>().Finished==true) {
				Player.GetComponent<FlashLight>().ButtonNotWorking = false;
				once = false;
			}
			yield return new WaitForSeconds(0.05f);
		}
		// The monster stays visible until the player switches the torch off.
		while(!(once)) {
			if(!(Player.GetComponent<FlashLight>().TorchIsOn)) {
				Monster.SetActive(false);
				once = true;
			}
			yield return new WaitForSeconds(0.05f);
		}
		while(once==true) {
			if(Player.GetComponent<FlashLight>().TorchIsOn==true) {
				if(Camera.main) {
					Camera.main.GetComponent<Inventory>().Showing = true;
					Camera.main.GetComponent<TouchPauseMenu>().enabled = true;
					Camera.main.GetComponent<CameraFollow>().enabled = true;
				}
				once = false;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
}
