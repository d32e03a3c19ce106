/*
 * Tapping this object with the player within 0.5 units in x and mid-animation plays secretpic,
 * freezes walking and reveals ObjToShow; once stops the polling.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IfTouchShow : MonoBehaviour {

	public GameObject ObjToShow;
	public GameObject Player;
	bool once;

	public IfTouchShow () {}

	public virtual IEnumerator OnMouseDown (){
		while(!(once)) {
			if((Mathf.Abs(Player.transform.position.x-transform.position.x)<0.5f) && Player.GetComponent<PointGo2>().MidAnimation==true) {
				AudioController.Play("secretpic");
				Player.GetComponent<PointGo2>().DisableWalking = true;
				ObjToShow.SetActive(true);
				once = true;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
