/*
 * At start, tints the sprite to a near-black colour, keeping its alpha.
 */
using UnityEngine;

public class MakeBlack : MonoBehaviour {

	// Use this for initialization
	void Start () {

	Color color = GetComponent<SpriteRenderer>().color;
	color.r = 0.1f;
	color.g = 0;
	color.b = 0.01f;
	GetComponent<SpriteRenderer>().color = color;
	
	}
}
