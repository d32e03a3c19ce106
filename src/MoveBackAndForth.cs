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
	/// Each time the object becomes visible another loop starts alongside any running ones, and
	/// each loop never ends.
	/// </summary>
	IEnumerator OnBecameVisible () {
		bool ok = true;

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
