/*
 * Opens the door when the player is within 1 unit in x and closes it beyond that; once2 tracks the
 * open state so each animation plays once per crossing, for the object's whole lifetime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LabDoor : MonoBehaviour {
	
	public GameObject Player;
	bool once = true;
	bool once2 = true;
	public string Animation1 = "LabDoorOpen";
	public string Animation2 = "LabDoorClose";
	
	public virtual IEnumerator Start (){
		while(once==true) {
			if(!(Mathf.Abs(Player.transform.position.x-transform.position.x)>1)&& once2==true) {
				GetComponent<Animation>().Play(Animation1);
				once2 = false;
			}
			if(!(Mathf.Abs(Player.transform.position.x-transform.position.x)<=1)&&!(once2)) {
				GetComponent<Animation>().Play(Animation2);
				once2 = true;
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
}
