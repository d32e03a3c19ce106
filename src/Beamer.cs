/*
 * Drives a press-and-hold beam. While the mouse is held on this sprite, Beam is shown, the sprite
 * is dimmed to half alpha and the Energy bar's Y scale drains by speed per second. Releasing the
 * mouse hides the beam, stops the hydraulic sound and restores full alpha. When the bar empties
 * during a drag, the error sound plays and ResetButton appears. Once SucessBtn is active in the
 * hierarchy, presses are ignored and drags only stop the sound.
 */
using UnityEngine;

[System.Serializable]
public class Beamer : MonoBehaviour
{
    public GameObject Beam;
    public GameObject Energy;
    public float speed;
    public GameObject SucessBtn;
    public GameObject ResetButton;
    /// <summary>
    /// Set when the hydraulic sound starts on a press and cleared in OnMouseUp.
    /// </summary>
    private bool once;
    /// <summary>
    /// Guards the empty-energy branch so the error sound and the reset button fire only once; this
    /// class never clears it.
    /// </summary>
    private bool once2;

    public Beamer()
    {
    }

    public virtual void OnMouseDown()
    {
        if (!SucessBtn.activeInHierarchy)
        {
            // A Y scale at or below zero blocks the press, so the beam cannot show with an empty
            // bar.
            if (!(Energy.transform.localScale.y <= 0))
            {
                if (!once)
                {
                    AudioController.Play("hidrolik");
                    once = true;
                }

                Beam.SetActive(true);
                Color newColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
                newColor.a = 0.5f;
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = newColor;
            }
        }
    }

    public virtual void OnMouseUp()
    {
        once = false;
        AudioController.Stop("hidrolik");
        Beam.SetActive(false);
        Color newColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
        newColor.a = 1;
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = newColor;
    }

    public virtual void OnMouseDrag()
    {
        if (!SucessBtn.activeInHierarchy)
        {
            if (!(Energy.transform.localScale.y <= 0))
            {
                // Example: speed 0.5 at 60 frames per second removes about 0.0083 per frame; the
                // scale can end slightly below zero.
                Energy.transform.localScale = new Vector3(
                    Energy.transform.localScale.x,
                    Energy.transform.localScale.y - speed * Time.deltaTime,
                    Energy.transform.localScale.z
                );
            }

            // This check runs after the drain, so the frame that empties the bar also triggers the
            // shutdown.
            if (!(Energy.transform.localScale.y > 0) && !once2)
            {
                AudioController.Play("error2");
                ResetButton.SetActive(true);
                AudioController.Stop("hidrolik");
                once2 = true;
                Beam.SetActive(false);
                // Full alpha is restored here because the mouse is still held and OnMouseUp has
                // not run yet.
                Color newColor = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
                newColor.a = 1;
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = newColor;
            }
        }
        else
            AudioController.Stop("hidrolik");
    }

    public virtual void Main()
    {
    }
}
