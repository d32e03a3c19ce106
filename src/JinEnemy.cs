/*
 * Runs one enemy through timed phases in a single coroutine. It wakes when the player comes within
 * DistanceToStart, then waits for its animator to reach state 1. Next it walks left until a hit on
 * head, body or foot plays a death state, or until it reaches StopX from the player and attacks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JinEnemy : MonoBehaviour {
	
	public GameObject Player;
	public float WalkSpeed;
	public float StopX;
	public GameObject Head;
	public GameObject Body;
	public GameObject FootR;
	public GameObject FootL;
	public float DistanceToStart;
	
	bool once = true;
	
	public virtual IEnumerator Start (){
		while(once==true) {
			if(!(Mathf.Abs(Player.transform.position.x-transform.position.x)>=DistanceToStart)) {
				GetComponent<Animator>().SetInteger("Position", 999);
				once = false;
			}
			yield return new WaitForSeconds(0.5f);
		}
		// Position 1 isn't set in this class; this loop only waits for it to appear on the
		// animator.
		while(!(once)) {
			if(GetComponent<Animator>().GetInteger("Position")==1) once = true;
			yield return new WaitForSeconds(0.1f);
		}
		while(once==true) {
			// It walks while its x exceeds the player's x plus StopX; with StopX 1 and the player
			// at 5, it stops at 6.
			if(!(transform.position.x<=Player.transform.position.x+StopX)) {
				if(Body.GetComponent<IfTouchBoolean>().@bool==true) {
					GetComponent<Animator>().SetInteger("Position", 101);
					Destroy(gameObject, 2);
					once = false;
				}
				if(Head.GetComponent<IfTouchBoolean>().@bool==true) {
					GetComponent<Animator>().SetInteger("Position", 102);
					Destroy(gameObject, 2);
					once = false;
				}
				// A hit step still moves the enemy once more, and the cleared once sends it to the
				// last loop, where states 101 to 103 skip the attack.
				if(FootR.GetComponent<IfTouchBoolean>().@bool==true || FootL.GetComponent<IfTouchBoolean>().@bool==true) {
					GetComponent<Animator>().SetInteger("Position", 103);
					Destroy(gameObject, 2);
					once = false;
				}
				Vector3 walkPos = transform.position;
				walkPos.x = transform.position.x-WalkSpeed*Time.deltaTime;
				transform.position = walkPos;
			} else once = false;
			yield return new WaitForSeconds(0.01f);
		}
		while(!(once)) {
			if(GetComponent<Animator>().GetInteger("Position")!=101 && GetComponent<Animator>().GetInteger("Position")!=102 && GetComponent<Animator>().GetInteger("Position")!=103) {
				GetComponent<Animator>().SetInteger("Position", 2);
				Player.GetComponent<Animator>().SetInteger("Movement", 99);
				Player.GetComponent<Animator>().SetInteger("Touchpad", 99);
			}
			once = true;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
