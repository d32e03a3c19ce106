using UnityEngine;

/// <summary>
/// Sits on the main camera: a pause button that flips isPaused, stopping time while paused.
/// </summary>
[System.Serializable]
public class TouchPauseMenu : MonoBehaviour
{
	public bool isPaused;
	public Texture PauseIcon;

	public void OnGUI ()
	{
		GUI.depth = -800;
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
		if (GUI.Button(new Rect(724, 12, 64, 64), PauseIcon, string.Empty))
		{
			isPaused = !isPaused;
			Time.timeScale = isPaused ? 0 : 1;
		}
	}
}
