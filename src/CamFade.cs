/*
 * Draws a full-screen black IMGUI overlay and moves its alpha by fadeDir times fadeSpeed per
 * second. The defaults start fully black and fade toward clear.
 */
using UnityEngine;

[System.Serializable]
public class CamFade : MonoBehaviour
{
    public float fadeSpeed;
    private int drawDepth;
    public float alpha;
    public int fadeDir;

    public CamFade()
    {
        fadeSpeed = 1;
        drawDepth = -1000;
        alpha = 1;
        fadeDir = -1;
    }

    public virtual void OnGUI()
    {
        // Only Repaint events change alpha because OnGUI also runs for layout and input events.
        if (Event.current.type == EventType.Repaint) alpha += fadeDir * fadeSpeed * Time.deltaTime;
        alpha = Mathf.Clamp01(alpha);
        GUI.color = new Color(0f, 0f, 0f, alpha);
        GUI.depth = drawDepth;
        GUI.DrawTexture(
            new Rect(0f, 0f, Screen.width, Screen.height),
            Texture2D.whiteTexture);

        // Snaps near the ends: above 0.9 while darkening it goes to 1, and below 0.02 while
        // clearing it goes to 0.
        if (!(alpha <= 0.9f) && fadeDir == 1)
            alpha = 1;
        if (!(alpha >= 0.02f) && fadeDir == -1)
            alpha = 0;
    }

    public virtual void Main()
    {
    }
}
