/*
 * Bobs the object vertically between DownLimit and UpLimit in a coroutine that steps about every
 * 0.01 seconds, starting downward.
 */
using UnityEngine;
using System.Collections;

public class MoveUpDown : MonoBehaviour {

	
	bool Ok = true;
	bool GoUp;
	bool GoDown = true;
		

	public float UpLimit;
	public float DownLimit;

	public float UpSpeed;
	public float DownSpeed;

	/// <summary>
	/// The endless loop starts on the first visibility only, as in MoveBackAndForth.
	/// </summary>
	IEnumerator OnBecameVisible () {
		bool ok = true;
		if (!Ok) yield break;
		Ok = false;

		while (true) {

			if (GoUp == ok)
				{
				// Each step moves a hundredth of the speed, not scaled by frame time; UpSpeed 1
				// moves 0.01 units per step.
				if (transform.position.y < UpLimit)
						transform.position = new Vector3 (transform.position.x, transform.position.y + UpSpeed / 100, transform.position.z);
						else
						{
							// Reaching the limit only flips direction; the downward branch below
							// then moves in the same step.
							GoUp = false;
							GoDown = true;
						}
				}

			if (GoDown == ok)
				{
					if (transform.position.y > DownLimit)
					transform.position = new Vector3 (transform.position.x, transform.position.y - DownSpeed / 100, transform.position.z);
				else
				{
					GoDown = false;
					GoUp = true;
				}
				}



				

			
			yield return new WaitForSeconds(0.01f);
		}
	}
}
