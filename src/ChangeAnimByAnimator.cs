/*
 * Cross-fades this object's Animator to a named state, either on every call or on a random subset
 * of calls counted in Times.
 */
using UnityEngine;

[System.Serializable]
public class ChangeAnimByAnimator : MonoBehaviour
{
    public int Times = 0;
    public int MinTimes = 1;
    public int MaxTimes = 5;
    public int AfterTimes;

    public void ChangeAnimaToOnce(string AnimationName)
    {

        Times += 1;
        AfterTimes = Random.Range(MinTimes, MaxTimes);

             if (Times > AfterTimes)
             {
			((Animator)GetComponent(typeof(Animator))).CrossFade(AnimationName,0.5f,-1,0.5f);
             Times = 0;
             }

    }

    public void ChangeAnimToLoop (string AnimationName)
    {
        ((Animator)GetComponent(typeof(Animator))).CrossFade(AnimationName,0.9f,-1,0.5f);
    }
}
