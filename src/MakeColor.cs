/*
 * Each frame sets the sprite colour from 0 to 255 channel fields, keeping alpha; Red 255 gives r
 * 1.
 */
using UnityEngine;

public class MakeColor : MonoBehaviour {

	public float Red = 0;
	public float Green = 0;
	public float Blue = 0;

	void Update () {
		
		Color color = GetComponent<SpriteRenderer>().color;
		color.r = Red / 255;
		color.g = Green / 255;
		color.b = Blue / 255;
		GetComponent<SpriteRenderer>().color = color;
		
	}
}
