using UnityEngine;

/// <summary>
/// Sits on the player; Run is true in the frames the player's x changes.
/// </summary>
[System.Serializable]
public class PlayerFoot : MonoBehaviour
{
	public bool Run;

	float LastX;

	public void Start ()
	{
		LastX = transform.position.x;
	}

	// LateUpdate, so this frame's walking is already done.
	public void LateUpdate ()
	{
		Run = transform.position.x != LastX;
		LastX = transform.position.x;
	}
}
