/*
 * Each frame after updates, aligns the object's forward with the main camera's.
 */
using UnityEngine;

public class bilboardSprite : MonoBehaviour {

	void LateUpdate () {

		transform.forward = Camera.main.transform.forward;

	}
}
