/*
 * Each frame copies CameraColor's sprite colour onto TvLight, and hides the light and the screen
 * once that alpha is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TvChannels : MonoBehaviour {

	public GameObject TvLight;
	public GameObject TvScreen;
	public GameObject CameraColor;
	
	void Update ()
	{
		TvLight.GetComponent<SpriteRenderer>().color = CameraColor.GetComponent<SpriteRenderer>().color;
		if(CameraColor.GetComponent<SpriteRenderer>().color.a == 0)
		{
			TvLight.SetActive(false);
			TvScreen.SetActive(false);
		}
	}
}
