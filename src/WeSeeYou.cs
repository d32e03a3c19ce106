/*
 * Polls every 0.2 seconds until, with CheckVase set, the vase's IfTouchPlayAnimation reports its
 * animation ended; then it stops the player walking, sets its Position animation value to 102 and
 * starts a cutscene, a single time.
 */
using UnityEngine;
using System.Collections;

public class WeSeeYou : MonoBehaviour {

	public GameObject Guard;
	public GameObject Player;
	public GameObject Vase;
	public GameObject Cinema;
	public GameObject Cinema2;
	public bool CheckVase;
	bool once = false;
	IEnumerator Start () {
		bool ok = true;
		while (!once) {
		
		
		// With a Guard present the player is also placed and scaled and Cinema plays; an unset or
		// destroyed Guard selects Cinema2 instead.
		if(Guard)
		{
			if(CheckVase == ok)
			{
				if(Vase.GetComponent<IfTouchPlayAnimation>().EndAnimBool == ok){
					Player.GetComponent<PointGo2>().DisableWalking = true;
					Player.GetComponent<Animator> ().SetInteger ("Position", 102);
					Player.transform.position = new Vector3(-25.23f,Player.transform.position.y,Player.transform.position.z);
					Player.transform.localScale = new Vector3(0.09530669f,Player.transform.localScale.y,Player.transform.localScale.z);
					Cinema.SetActive(true);
					once = true;
				}
			}	
		}
		else
		{
			if(CheckVase == ok){
				if(Vase.GetComponent<IfTouchPlayAnimation>().EndAnimBool == ok){
					Cinema2.SetActive(true);
					Player.GetComponent<PointGo2>().DisableWalking = true;
					Player.GetComponent<Animator> ().SetInteger ("Position", 102);
					once = true;
				}
			}
		}

		
		yield return new WaitForSeconds (0.2f);
		
		}


	}
}
