/*
 * Hold-to-scan interaction. Pressing on this object sets check, and holding with the pointer
 * within 1 world unit in x while the player is mid-animation starts Timer, which counts seconds.
 * Once Second passes MaxSecond, the player plays state 108, ObjeToActive appears and the named
 * components are switched. Releasing or sliding away resets the count.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LongTouchEp4 : MonoBehaviour {
	
	public GameObject Player;
	public Camera MainCam;
	public GameObject ObjeToActive;
	public GameObject Scanner;
	
	bool check;
	public float Second;
	public int MaxSecond = 3;
	bool once;
	bool once2;
	bool Succeful;
	public string[] ComponentToActive;
	public string[] ComponentToDeactive;
	
	public virtual void Update (){
		if(Second==0) Scanner.SetActive(false);
		if(!(Mathf.Abs(MainCam.ScreenToWorldPoint(Input.mousePosition).x-transform.position.x)>=1)) {
			// Scan restarts on every held frame, and the Second==0 check above hides the scanner
			// until Timer begins counting.
			if(Input.GetMouseButton(0) && check==true && Player.GetComponent<PointGo2>().MidAnimation==true) {
				StartCoroutine(Scan());
				if(!(once) && Second==0) {
					Player.GetComponent<Animator>().SetInteger("Position", 110);
					StartCoroutine("Timer");
					once = true;
				}
			}
		} else {
			Second = 0;
			check = false;
			Scanner.SetActive(false);
		}
		// Timer counts 1 at once and then one more each second, so with MaxSecond 3 the count
		// reaches 4 about three seconds into the hold.
		if(!(Second<=MaxSecond)&& !(once2)) {
			Succeful = true;
			Player.GetComponent<Animator>().SetInteger("Position", 108);
			ObjeToActive.SetActive(true);
			Scanner.SetActive(false);
			for(int i=0; i<ComponentToActive.Length; i++) (GetComponent(ComponentToActive[i]) as Behaviour).enabled = true;
			for(int i=0; i<ComponentToDeactive.Length; i++) (GetComponent(ComponentToDeactive[i]) as Behaviour).enabled = false;
			once2 = true;
		}
	}
	
	public virtual void OnMouseDown (){
		check = true;
	}
	
	public virtual IEnumerator OnMouseUp (){
		if(!(Succeful)) Player.GetComponent<Animator>().SetInteger("Position", 0);
		check = false;
		// Timer was started by name, which lets this call stop it.
		StopCoroutine("Timer");
		Second = 0;
		Scanner.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		once = false;
	}
	
	public virtual IEnumerator Timer (){
		Second = 0;
		while(check==true) {
			Second += 1;
			yield return new WaitForSeconds(1f);
		}
	}
	
	public virtual IEnumerator Scan (){
		Scanner.SetActive(false);
		yield return new WaitForSeconds(1f);
		Scanner.SetActive(true);
	}
}
