/*
 * Polls the Dialogue on this object every 0.2 seconds and loads the scene named LevelToGo once
 * that dialogue reports Finished.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GoLeveLAfterDialogue : MonoBehaviour
{
    public string LevelToGo;

    public virtual IEnumerator Start()
    {
        while (true)
        {
            if (((Dialogue) GetComponent(typeof (Dialogue))).Finished == true)
                Application.LoadLevel(LevelToGo);
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual void Main()
    {
    }
}
