/*
 * Waits a set number of seconds once the object starts, then loads the named level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NextLevelAfterTime : MonoBehaviour
{
    public float TimeToGoNextLevel;
    public string LevelToGo;

    public virtual IEnumerator Start()
    {
        // WaitForSeconds uses scaled time, so a zero time scale holds off the load.
        yield return new WaitForSeconds(TimeToGoNextLevel);
        Application.LoadLevel(LevelToGo);
    }
}
