/*
 * Holds two GameObject references; its Start coroutine ends at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CheckFPS : MonoBehaviour
{
	public GameObject FpsObj;
	public GameObject Bg;
	
	public System.Collections.IEnumerator Start ()
	{
		yield break;
	}
}
