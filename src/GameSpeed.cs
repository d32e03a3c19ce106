/*
 * While space or the Menu key is held, the game runs amo times faster (10 by default) through
 * Time.timeScale. Releasing the key puts both timeScale and the audio pitch back to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class GameSpeed : MonoBehaviour
{
    public float amo;

    public GameSpeed()
    {
        amo = 10;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown("space") || Input.GetKeyDown(KeyCode.Menu))
        {
            // The pitch is matched so that sound speeds up with the game. The null check lets
            // objects without an AudioSource use this component.
            if (audio)
                audio.pitch = amo;
            Time.timeScale = amo;
        }

        if (Input.GetKeyUp("space") || Input.GetKeyUp(KeyCode.Menu))
        {
            if (audio)
                audio.pitch = 1;
            Time.timeScale = 1;
        }
    }

    public virtual void Main()
    {
    }
}
