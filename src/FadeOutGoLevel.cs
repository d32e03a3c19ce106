using UnityEngine;

/// <summary>
/// From when it is enabled, fades the screen to black and then loads LevelToGo.
/// </summary>
[System.Serializable]
public class FadeOutGoLevel : MonoBehaviour
{
	public string LevelToGo;
	public float fadeSpeed = 1;
	float alpha;
	bool once;

	public void OnGUI ()
	{
		if (Event.current.type == EventType.Repaint) alpha = Mathf.Clamp01(alpha + fadeSpeed * Time.deltaTime);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.depth = -1000;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
		if (alpha >= 1 && !once)
		{
			Application.LoadLevel(LevelToGo);
			once = true;
		}
	}
}
