using UnityEngine;

/// <summary>
/// Sits on the main camera: draws its text while ShowText.
/// </summary>
[System.Serializable]
public class Type : MonoBehaviour
{
	public string TextToShow;
	public bool ShowText = true;

	public void OnGUI ()
	{
		if (ShowText)
			GUI.Label(new Rect(10, 10, Screen.width - 20, 40), TextToShow);
	}
}
