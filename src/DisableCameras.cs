/*
 * Each time this object is enabled, it removes Cam1's FirstCamera component and plays
 * SecurityCamera2-2 on Cam2.
 */
using UnityEngine;

[System.Serializable]
public class DisableCameras : MonoBehaviour
{
	public GameObject Cam1 ;


	public GameObject Cam2 ;
	
	
	public  void OnEnable ()	
	{

		Destroy((FirstCamera)Cam1.GetComponent("FirstCamera"));


		((Animation)Cam2.GetComponent("Animation")).Play("SecurityCamera2-2");

	}
}
