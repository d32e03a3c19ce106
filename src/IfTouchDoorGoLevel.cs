/*
 * Tapping the door while the player is beside it and mid-animation enables FadeOutGoLevel, but
 * only once obj1, obj2 and obj3 are all gone.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IfTouchDoorGoLevel : MonoBehaviour {

	public GameObject Player;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject obj3;
	bool once;

	public IfTouchDoorGoLevel () {}

	public virtual  IEnumerator OnMouseDown (){
		while(!(once)) {
			if((Mathf.Abs(Player.transform.position.x-transform.position.x)<0.5f) && Player.GetComponent<PointGo2>().MidAnimation==true) {
				// A destroyed or unassigned GameObject tests false, so every slot must be empty.
				if(!(obj1) && !(obj2) && !(obj3)) {
					GetComponent<FadeOutGoLevel>().enabled = true;
					once = true;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
