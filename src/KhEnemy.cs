/*
 * A flying enemy that, within DistncToActiv of the player, glides toward a point half a unit right
 * of and a random height below the player. It attacks within DistncToAtack and dies a second after
 * being tapped. Start rolls height and speed once and polls for the attack every 0.2 seconds;
 * Attacking then stops Update's chase.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KhEnemy : MonoBehaviour {
	
	public Transform Player;
	public float MinSpeed;
	public float MaxSpeed;
	public float MinHeight;
	public float MaxHeight;
	public float DistncToActiv;
	public float DistncToAtack;
	
	bool once;
	bool once2;
	bool Attacking;
	float RandomHeight;
	float RandomSpeed;
	
	public virtual void Update (){
		if(!(Mathf.Abs(transform.position.x-Player.position.x)>=DistncToActiv)&& !(Attacking)) transform.position = Vector3.Lerp(transform.position, new Vector3(Player.position.x+0.5f, Player.position.y-RandomHeight, 0), Time.deltaTime*RandomSpeed);
	}
	
	public virtual void OnMouseDown (){
		if(!(once)) {
			GetComponent<Animator>().SetInteger("Position", 999);
			Destroy(gameObject, 1);
			once = true;
		}
	}
	
	public virtual IEnumerator Start (){
		RandomHeight = UnityEngine.Random.RandomRange(MinHeight, MaxHeight);
		RandomSpeed = UnityEngine.Random.RandomRange(MinSpeed, MaxSpeed);
		while(!(once2)) {
			// State 999, set by a tap, keeps a dying enemy from attacking during its one-second
			// destroy delay.
			if(!(Mathf.Abs(transform.position.x-Player.position.x)>=DistncToAtack) && !(GetComponent<Animator>().GetInteger("Position")==999)) {
				Attacking = true;
				GetComponent<Animator>().SetInteger("Position", 1);
				Player.GetComponent<Animator>().SetInteger("Movement", 99);
				Player.GetComponent<Animator>().SetInteger("Touchpad", 99);
				once2 = true;
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
}
