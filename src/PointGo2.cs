using UnityEngine;

/// <summary>
/// The player's walker: a tap in the play band (between the HUD rows) sets the target x through
/// MainCamera's camera and the player walks there at speed, facing the way it walks. FacingRight
/// is false while he faces larger x and true after he walks left, as Shooting and
/// IfTouchPlayAnimation read it.
/// </summary>
[System.Serializable]
public class PointGo2 : MonoBehaviour
{
	public GameObject MainCamera;
	public float speed = 1;
	public bool DisableWalking;
	public bool FacingRight;
	public bool MidAnimation = true;
	public bool AnimBool;
	public int cutanim;

	float TargetX;
	bool Walking;

	public void Update ()
	{
		Animator anim = GetComponent<Animator>();
		if (anim) anim.SetInteger("cutanim", cutanim);

		// A locked player stops where he stands and ignores taps.
		if (DisableWalking)
			Walking = false;
		else if (Input.GetMouseButtonDown(0) && Input.mousePosition.y > Screen.height / 6.4f && Input.mousePosition.y < Screen.height / 1.185f)
		{
			TargetX = MainCamera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition).x;
			Walking = true;
		}

		if (Walking && TargetX != transform.position.x)
		{
			FacingRight = TargetX < transform.position.x;
			Vector3 scale = transform.localScale;
			scale.x = FacingRight ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x);
			transform.localScale = scale;
			transform.position = new Vector3(Mathf.MoveTowards(transform.position.x, TargetX, speed * Time.deltaTime), transform.position.y, transform.position.z);
		}
		Walking = Walking && TargetX != transform.position.x;

		// Movement goes to the Animator only when walking starts or stops.
		if (Walking != AnimBool && anim) anim.SetInteger("Movement", Walking ? 1 : 0);
		AnimBool = Walking;
		MidAnimation = !Walking;
	}
}
