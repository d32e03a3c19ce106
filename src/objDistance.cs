using UnityEngine;

/// <summary>
/// The type of ObjectSimple.ObjectDistance; ObjectSimple holds it as data only.
/// </summary>
[System.Serializable]
public class objDistance
{
}
