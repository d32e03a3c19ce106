/*
 * A secret tap target. Each click plays the attached audio and counts a tap, and Update clears the
 * count once more than MaxTime seconds pass after the last tap. When the count reaches exactly
 * MaxTaps and is still MaxTaps one second later, DoTheTask runs. It plays a sound, freezes the
 * player, plays AnimName and stores the item in PlayerPrefs. After 4 seconds it restores walking,
 * plays AnimEnd and destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HiddenCube : MonoBehaviour
{
    public GameObject Player;
    
    public int MaxTaps;
    
    public float MaxTime;
    
    public int Taps;
    
    public float timer;
    
    public string AudioName;
    
    public string AnimName;
    
    public string AnimEnd;
    
    private bool again;
    
    private bool finished;
    
    private bool once;
    
    public int itemnumber;

    public HiddenCube()
    {
        MaxTime = 1.5f;
        AudioName = "secret";
    }

    public virtual IEnumerator OnMouseDown()
    {
        if (!(finished == true))
        {
            audio.Play();
            Taps++;
            timer = 0;
            again = true;
            if (Taps == MaxTaps)
            {
                // The recheck cancels the reward if the count was reset or an extra tap pushed it
                // past MaxTaps. With MaxTaps 3, for example, a fourth tap within that second makes
                // Taps 4 and nothing happens. MaxTime must exceed one second, or Update clears
                // Taps before the recheck.
                yield return new WaitForSeconds(1f);
                if (Taps == MaxTaps)
                    StartCoroutine_Auto(DoTheTask());
            }
        }
    }

    public virtual void Update()
    {
        // The timer runs only while a tap sequence is active, meaning Taps is nonzero and again is
        // set.
        if (!(Taps == 0 || !(again == true)))
            timer += Time.deltaTime;
        if (!(timer <= MaxTime))
        {
            Taps = 0;
            timer = 0;
            again = false;
        }
    }

    public virtual IEnumerator DoTheTask()
    {
        if (!(once == true))
        {
            AudioController.Play(AudioName);
            if (Player)
                ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = true;
            ((Animation) GetComponent(typeof (Animation))).Play(AnimName);
            // Stores the number under the key item plus that number, so 4 is saved under item4,
            // and saves straight away so it persists.
            PlayerPrefs.SetInt("item" + itemnumber, itemnumber);
            PlayerPrefs.Save();
            // finished blocks further taps from the moment the reward starts; once is set only
            // after the 4-second wait.
            finished = true;
            yield return new WaitForSeconds(4f);
            if (Player)
                ((PointGo2) Player.GetComponent(typeof (PointGo2))).DisableWalking = false;
            ((Animation) GetComponent(typeof (Animation))).Play(AnimEnd);
            Destroy(gameObject, 2f);
            once = true;
        }
    }

    public virtual void Main()
    {
    }
}
