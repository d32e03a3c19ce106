/*
 * Holding Space, or keeping ChangeSpeed set, applies GameSpeed to Time.timeScale and to the
 * attached audio pitch; Right Arrow raises GameSpeed by 1 for the next application.
 */
using UnityEngine;

[System.Serializable]
public class ChangeGameSpeed : MonoBehaviour
{
    public float GameSpeed;
    public bool ChangeSpeed;

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) || ChangeSpeed == true) { if (audio) audio.pitch = GameSpeed; Time.timeScale = GameSpeed; }
        if (Input.GetKeyDown(KeyCode.RightArrow)) GameSpeed += 1;
        // Releasing Space restores speed 1 unless ChangeSpeed keeps GameSpeed on.
        if (Input.GetKeyUp(KeyCode.Space) && !ChangeSpeed) {if (audio) audio.pitch = 1; Time.timeScale = 1;} 
    }
}
