/*
 * Serializable data holders: ObjectSimple carries a list of description strings plus ObjectPos and
 * ObjectDistance, and requires a BoxCollider2D.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class objectDescriptClass
{
	public string itemDesc;
}

[RequireComponent (typeof (BoxCollider2D))]
public class ObjectSimple : MonoBehaviour {
	
	public List<objectDescriptClass> objectDescription;
	public Poss ObjectPos;
	public objDistance ObjectDistance;
	
	/// <summary>
	/// Starts with an empty list rather than null.
	/// </summary>
	public ObjectSimple () {
		objectDescription = new List<objectDescriptClass>();
	}
		
}

[System.Serializable]
public class DescriptClass
{
	public string itemDesc;
}
