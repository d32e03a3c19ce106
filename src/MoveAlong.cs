/*
 * Each frame snaps this object's position onto ObjectToMoveWith's position.
 */
using UnityEngine;

public class MoveAlong : MonoBehaviour {

	public GameObject ObjectToMoveWith;
	
	void Update () {
		
		transform.position = ObjectToMoveWith.transform.position;
		
	}
}
