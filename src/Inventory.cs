using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the main camera: item is the list of picked objects, drawn while Showing.
/// </summary>
[System.Serializable]
public class Inventory : MonoBehaviour
{
	public List<GameObject> item = new List<GameObject>();
	public bool Showing = true;

	public void OnGUI ()
	{
		if (Showing)
			for (int i = 0; i < item.Count; i++)
				GUI.Label(new Rect(Screen.width - 70 * (i + 1), 10, 64, 64), item[i].name);
	}
}
