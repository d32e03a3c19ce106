/*
 * Cross-fades the legacy Animation over 0.5 s, either on every call or on a random subset of calls
 * counted in Times.
 */
using UnityEngine;

[System.Serializable]
public class ChangeAnimByAnim : MonoBehaviour
{
    public int Times = 0;
    public int MinTimes = 1;
    public int MaxTimes = 5;
    public int AfterTimes;

    public void ChangeAnimaToOnce(string AnimationName)
    {

        Times += 1;
        // Random.Range with ints excludes MaxTimes, so the defaults draw 1 to 4; a second call
        // fires only when 1 is drawn.
        AfterTimes = Random.Range(MinTimes, MaxTimes);

             if (Times > AfterTimes)
             {
             animation.CrossFade(AnimationName,0.5f);
             Times = 0;
             }

    }

    public void ChangeAnimToLoop (string AnimationName)
    {
        animation.CrossFade(AnimationName,0.5f);
    }
}
