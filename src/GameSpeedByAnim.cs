/*
 * Copies GameSpeed into Time.timeScale and the attached audio pitch on every frame, so whatever
 * animates or sets the field controls the game speed.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSpeedByAnim : MonoBehaviour
{
    public float GameSpeed;

    public GameSpeedByAnim()
    {
        GameSpeed = 1;
    }

    public virtual void Update()
    {
        // Written on every frame, so this overrides any other timeScale change while the component
        // is enabled.
        Time.timeScale = this.GameSpeed;
        if (audio)
            audio.pitch = this.GameSpeed;
    }

    public virtual void Main()
    {
    }
}
