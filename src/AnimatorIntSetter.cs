/*
 * Writes IntNumber into the Animator integer parameter named IntName, both at Start and on every
 * OnEnable, so the value is set again each time the object is reactivated.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorIntSetter : MonoBehaviour
{
    public string IntName;
    public int IntNumber;
    public GameObject TargetObject;

    public AnimatorIntSetter()
    {
    }

    public virtual void Start()
    {
        // An unassigned or destroyed TargetObject converts to false, so the Animator on this
        // GameObject is used instead.
        if (TargetObject)
            ((Animator)TargetObject.GetComponent(typeof(Animator))).SetInteger(IntName, IntNumber);
        else
            ((Animator)GetComponent(typeof(Animator))).SetInteger(IntName, IntNumber);
    }

    /// <summary>
    /// On the first activation Unity calls OnEnable before Start, so the parameter is written twice
    /// then.
    /// </summary>
    public virtual void OnEnable()
    {
        if (TargetObject)
            ((Animator)TargetObject.GetComponent(typeof(Animator))).SetInteger(IntName, IntNumber);
        else
            ((Animator)GetComponent(typeof(Animator))).SetInteger(IntName, IntNumber);
    }

    public virtual void Main()
    {
    }
}
