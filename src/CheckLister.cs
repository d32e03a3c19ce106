/*
 * Adds one to OutOfHome.CheckList on OutChecker each time this component is disabled, and skips
 * the update when OutChecker is unassigned.
 */
using UnityEngine;

[System.Serializable]
public class CheckLister : MonoBehaviour
{
    public GameObject OutChecker;

    public virtual void OnDisable()
    {
        if (OutChecker)
            ((OutOfHome)OutChecker.GetComponent(typeof(OutOfHome))).CheckList =
                ((OutOfHome)OutChecker.GetComponent(typeof(OutOfHome))).CheckList + 1;
    }

    public virtual void Main() {}
}
