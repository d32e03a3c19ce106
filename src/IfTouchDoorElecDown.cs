/*
 * Cuts the lights once, when the player walks past the door's right side or taps the door while
 * standing beside it. It then waits for the torch to come on to stage the monster scare, and
 * restores the camera, inventory and pause menu when ScaryGirl's dialogue finishes. Start steps
 * through these phases as polling loops, flipping once back and forth, and the tap coroutine
 * shares once and cut with it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IfTouchDoorElecDown : MonoBehaviour {
	
	public GameObject Player;
	public GameObject Monster;
	public GameObject ScaryGirl;
	bool once;
	bool cut;
	
	public IfTouchDoorElecDown () {}
	
	/// <summary>
	/// Each tap starts a fresh polling coroutine; the cut flag stops them all once the power cut
	/// has fired, so repeat taps never replay it.
	/// </summary>
	public virtual IEnumerator OnMouseDown (){
		while(!(cut)) {
			if((Mathf.Abs(Player.transform.position.x-transform.position.x)<0.5f) && Player.GetComponent<PointGo2>().MidAnimation==true) {
				Camera.main.GetComponent<Inventory>().Showing = false;
				Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
				Player.GetComponent<FlashLight>().IsItDark = true;
				Player.GetComponent<FlashLight>().TorchIsOn = false;
				AudioController.Play("powerdown", 1f, 0, 0);
				// Setting once here as well ends Start's first loop, so a tap moves the scene on
				// just as walking past would.
				once = true;
				cut = true;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public virtual IEnumerator Start (){
		while(!(once)) {
			// Fires once the player is more than 0.5 units to the right, e.g. door at x 10 and
			// player at 10.6; unlike the tap path, this leaves TorchIsOn unchanged.
			if(!(Player.transform.position.x<=transform.position.x+0.5f)) {
				Camera.main.GetComponent<Inventory>().Showing = false;
				Camera.main.GetComponent<TouchPauseMenu>().enabled = false;
				Player.GetComponent<FlashLight>().IsItDark = true;
				AudioController.Play("powerdown", 1f, 0, 0);
				once = true;
				cut = true;
			}
			yield return new WaitForSeconds(0.1f);
		}
		while(once==true) {
			if(Player.GetComponent<FlashLight>().TorchIsOn==true) {
				if(Camera.main) {
					Camera.main.GetComponent<CameraFollow>().enabled = false;
					Vector3 camPos = Camera.main.transform.position;
					camPos.y = 0;
					Camera.main.transform.position = camPos;
					Camera.main.orthographicSize = 1.2f;
				}
				Vector3 monsterPos = Monster.transform.position;
				monsterPos.x = Player.transform.position.x+0.75f;
				Monster.transform.position = monsterPos;
				Player.GetComponent<FlashLight>().ButtonNotWorking = true;
				Monster.SetActive(true);
				AudioController.Play("scarygirl", 1f, 0, 0);
				// Clearing once hands control to the last loop.
				once = false;
			}
			yield return new WaitForSeconds(0.1f);
		}
		while(!(once)) {
			if(ScaryGirl.GetComponent<Dialogue>().Finished==true) {
				Player.GetComponent<FlashLight>().TorchIsOn = false;
				Camera.main.GetComponent<CameraFollow>().enabled = true;
				Camera.main.GetComponent<Inventory>().Showing = true;
				Camera.main.GetComponent<TouchPauseMenu>().enabled = true;
				Monster.SetActive(false);
				AudioController.Play("torchdown", 1f, 0, 0);
				// ButtonNotWorking stays set through this pause, so the torch can't be toggled for
				// a second after it goes out.
				yield return new WaitForSeconds(1f);
				Player.GetComponent<FlashLight>().ButtonNotWorking = false;
				once = true;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
