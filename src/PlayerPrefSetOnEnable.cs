/*
 * Writes a fixed integer preference and saves it each time the component is enabled.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefSetOnEnable : MonoBehaviour {

    public string PrefName;
    public int PrefValue;

	public void OnEnable () {
        PlayerPrefs.SetInt(PrefName, PrefValue);
        PlayerPrefs.Save();
	}
}
