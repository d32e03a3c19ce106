/*
 * Destroys this object 3 s after Start; a click right of XLimit in world x plays AnimName and
 * shortens its life to 1 s.
 */
using UnityEngine;

[System.Serializable]
public class DestroyWithBullet : MonoBehaviour
{
	public string AnimName;

	public float XLimit;

	
	public void Start ()
	{
		Destroy (gameObject, 3f);
	}




	public void OnMouseDown ()
	{


	
		if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x <= XLimit) 
		{

		}
	

		else

		{


			((Animation)GetComponent("Animation")).Play(AnimName);
			
			
			Destroy (gameObject,1f);

		}
	}
}
