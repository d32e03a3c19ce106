/*
 * Lets the player walk again and destroys this object half a second later; once makes repeat calls
 * do nothing.
 */
using UnityEngine;

[System.Serializable]
public class IfTouchWalkAndDisable : MonoBehaviour {
	
	public GameObject Player;
	bool once;
	
	public IfTouchWalkAndDisable () {}
	
	public virtual void WalkAndDestroy (){
		if(!(once)) {
			Player.GetComponent<PointGo2>().DisableWalking = false;
			Destroy(gameObject, 0.5f);
			once = true;
		}
	}
	
}
