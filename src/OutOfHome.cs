using UnityEngine;

/// <summary>
/// Counts CheckList; once it reaches CheckCount, lets the player out by activating ObjToActive.
/// </summary>
[System.Serializable]
public class OutOfHome : MonoBehaviour
{
	public int CheckList;
	public int CheckCount;
	public GameObject ObjToActive;
	bool once;

	public void Update ()
	{
		if (!once && CheckList >= CheckCount)
		{
			ObjToActive.SetActive(true);
			once = true;
		}
	}
}
