using UnityEngine;
using System.Collections;

public class MoveBackAndForth : MonoBehaviour {


	bool Ok = true;
	bool GoRight;
	bool GoLeft = true;

	public float RightLimit;
	public float LeftLimit;

	public float Speed;

	/// <summary>
	/// The first time the object becomes visible the loop starts, and it never ends; Ok keeps a
	/// later return into view from starting another.
	/// </summary>
	IEnumerator OnBecameVisible () {
		bool ok = true;
		if (!Ok) yield break;
		Ok = false;

		while (true) {

			if (GoRight == ok)
			{
				if (transform.position.x < RightLimit)
					transform.position = new Vector3 (transform.position.x + Speed * Time.deltaTime, transform.position.y, transform.position.z);
				else
				{
					// Past a limit the direction flips; both checks can run in the same tick.
					GoRight = false;
					GoLeft = true;
				}
			}


			if (GoLeft == ok)
			{
					if (transform.position.x > LeftLimit)
						transform.position = new Vector3 (transform.position.x - Speed * Time.deltaTime, transform.position.y, transform.position.z);
				else
				{
					GoLeft = false;
					GoRight = true;
				}
			}

		    yield return new WaitForSeconds(0.01f);
		}
	}
}
