using UnityEngine;
using System.Collections;

[System.Serializable]
public class IfTouchPlayAnimation : MonoBehaviour {
	
	public Transform Player;
	/// <summary>
	/// Starts true, so the loop below runs until one of the animations has played.
	/// </summary>
	bool once = true;
	public string AnimName1;
	public string AnimName2;
	public bool EndAnimBool;
	
	public virtual IEnumerator OnMouseDown (){
		while(once==true) {
			// Needs MidAnimation, the player within 0.5 units and at least one inventory item.
			if(Player.GetComponent<PointGo2>().MidAnimation==true) if(!(Mathf.Abs(Player.transform.position.x-transform.position.x)>=0.5f)) if(Camera.main.GetComponent<Inventory>().item.Count>0) {
				// Standing left of it and facing it (FacingRight false, toward larger x) plays
				// AnimName1; standing right of it and facing it plays AnimName2. Other cases keep
				// polling.
				if(!(Player.GetComponent<PointGo2>().FacingRight)) if(!(Player.transform.position.x>=transform.position.x)) {
					GetComponent<Animation>().Play(AnimName1);
					once = false;
				}
				if(Player.GetComponent<PointGo2>().FacingRight==true) if(!(Player.transform.position.x<=transform.position.x)) {
					GetComponent<Animation>().Play(AnimName2);
					once = false;
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
