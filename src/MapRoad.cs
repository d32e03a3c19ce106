/*
 * Polls the two LampKey flags every 0.05 seconds to choose between this sprite and Map's. The
 * plain lamp alone shows this sprite, makes it pickable and, the first time, activates CameraMap
 * after a second. The UV lamp, alone or with the other, shows Map instead; with neither set,
 * nothing changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapRoad : MonoBehaviour {

	public GameObject Lamp;
	public GameObject UvLamp;
	public GameObject Map;
	public GameObject CameraMap;
	bool once = true;
	bool once2 = true;

	public virtual IEnumerator Start (){
		while(once==true) {
			if(Lamp.GetComponent<LampKey>().wait==true && !(UvLamp.GetComponent<LampKey>().wait)) {
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
				Map.GetComponent<SpriteRenderer>().enabled = false;
				gameObject.GetComponent<Objects>().Pickable = true;
				if(once2==true) {
					yield return new WaitForSeconds(1f);
					CameraMap.SetActive(true);
					once2 = false;
				}
			}
			if(!(Lamp.GetComponent<LampKey>().wait) && UvLamp.GetComponent<LampKey>().wait==true) {
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				Map.GetComponent<SpriteRenderer>().enabled = true;
			}
			if(Lamp.GetComponent<LampKey>().wait==true && UvLamp.GetComponent<LampKey>().wait==true) {
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				Map.GetComponent<SpriteRenderer>().enabled = true;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
}
