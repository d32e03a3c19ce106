/*
 * Places Obj at (xx, yy) keeping its z, optionally sets its Animator's Position integer to
 * PositionNumber, and overrides its x scale when XxScale is nonzero; this runs both on enable and
 * on start.
 */
using UnityEngine;

public class ObjectPositionSetter : MonoBehaviour {

	
	public GameObject Obj;
	public float xx;
	public float yy;
	public float XxScale;
	public bool ChangeAnimPos;
	public int PositionNumber;
	
	void Start () {
		if(ChangeAnimPos == true)
			Obj.GetComponent<Animator>().SetInteger("Position",PositionNumber);
		
		Obj.transform.position = new Vector3(xx, Obj.transform.position.y, Obj.transform.position.z);
		Obj.transform.position = new Vector3(Obj.transform.position.x, yy, Obj.transform.position.z);
		
		// Zero means keep the current scale, so an x scale of exactly 0 cannot be set this way.
		if(XxScale != 0){
			Obj.transform.localScale = new Vector3(XxScale, Obj.transform.localScale.y, Obj.transform.localScale.z);
		}

	
	}
	
	void OnEnable (){
		if(ChangeAnimPos == true)
			Obj.GetComponent<Animator>().SetInteger("Position",PositionNumber);
		
		Obj.transform.position = new Vector3(xx, Obj.transform.position.y, Obj.transform.position.z);
		Obj.transform.position = new Vector3(Obj.transform.position.x, yy, Obj.transform.position.z);
		
		if(XxScale != 0){
			Obj.transform.localScale = new Vector3(XxScale, Obj.transform.localScale.y, Obj.transform.localScale.z);
		}
	}
}
