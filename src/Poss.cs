using UnityEngine;

/// <summary>
/// The type of ObjectSimple.ObjectPos; ObjectSimple holds it as data only.
/// </summary>
[System.Serializable]
public class Poss
{
}
