/*
 * Writes a fixed string preference and saves it once, in Awake.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefsSet : MonoBehaviour {

    public string PrefName;
    public string PrefValue;

	public void Awake () {
        PlayerPrefs.SetString(PrefName, PrefValue);
        PlayerPrefs.Save();
	}
}
