/*
 * Within DistncToActiv of TargetX, glides toward TargetX at a random height below TargetY. Within
 * DistncToAtack, it plays attack state 2 and half a second later sets the static GunRange.TheEnd,
 * which halts every KhTarget's movement. Animator state 997 blocks both.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KhTarget : MonoBehaviour {
	
	public float TargetX;
	public float TargetY;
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
	public float Life;
	public float HitPower;
	
	public KhTarget () {
		Life = 100;
		HitPower = 51;
	}
	
	public virtual void OnTriggerEnter2D (Collider2D coll){
		// Each Bullet trigger subtracts HitPower, so with the defaults two hits take Life from 100
		// to -2.
		if(coll.gameObject.tag=="Bullet") Life -= HitPower;
	}
	
	public virtual void Update (){
		if(!(GunRange.TheEnd)) if(!(Mathf.Abs(transform.position.x-TargetX)>=DistncToActiv)&& !(Attacking) && !(GetComponent<Animator>().GetInteger("Position")==997)) transform.position = Vector3.Lerp(transform.position, new Vector3(TargetX, TargetY-RandomHeight, 0), Time.deltaTime*RandomSpeed);
	}
	
	public virtual IEnumerator Start (){
		RandomHeight = UnityEngine.Random.RandomRange(MinHeight, MaxHeight);
		RandomSpeed = UnityEngine.Random.RandomRange(MinSpeed, MaxSpeed);
		while(!(once2)) {
			if(!(Mathf.Abs(transform.position.x-TargetX)>=DistncToAtack) && !(GetComponent<Animator>().GetInteger("Position")==997)) {
				Attacking = true;
				GetComponent<Animator>().SetInteger("Position", 2);
				yield return new WaitForSeconds(0.5f);
				GunRange.TheEnd = true;
				once2 = true;
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	
}
