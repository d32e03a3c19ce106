using UnityEngine;

/// <summary>
/// While enabled, shows its lines one at a time; each tap moves on unless PreventChange. Past the
/// last line Finished is true and nothing is shown.
/// </summary>
[System.Serializable]
public class Dialogue : MonoBehaviour
{
	public string[] Lines = new string[0];
	public int Current;
	public bool PreventChange;
	public bool Finished;

	public void Update ()
	{
		if (Input.GetMouseButtonDown(0) && !PreventChange && !Finished)
			Current++;
		if (Current >= Lines.Length)
			Finished = true;
	}

	public void OnGUI ()
	{
		// Above the cutscene overlays, which draw at depth -1000.
		GUI.depth = -1001;
		if (!Finished && Current < Lines.Length)
			GUI.Label(new Rect(0, Screen.height * 0.75f, Screen.width, Screen.height * 0.25f), Lines[Current]);
	}
}
