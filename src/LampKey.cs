using UnityEngine;

/// <summary>
/// A lamp switch: a touch flips wait, and the lamp is on while wait is true.
/// </summary>
[System.Serializable]
public class LampKey : MonoBehaviour
{
	public bool wait;

	public void OnMouseDown ()
	{
		wait = !wait;
	}
}
