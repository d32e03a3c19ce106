/*
 * Deletes every PlayerPrefs key as soon as this object starts.
 */
using UnityEngine;

[System.Serializable]
public class ClearSave : MonoBehaviour
{
    public void Start()
    {	
	PlayerPrefs.DeleteAll();
    }
}
