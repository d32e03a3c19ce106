/*
 * Picks the starting scene at Awake from a stored string preference.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPrefsCheck : MonoBehaviour {

    public string PrefName;
    public string PrefValue;

	public void Awake () {
        // A missing key loads the episodes scene.
        if (PlayerPrefs.HasKey(PrefName) && PlayerPrefs.GetString(PrefName) == PrefValue)
            Application.LoadLevel("00.Attention");
        else
            Application.LoadLevel("00-0.Episodes");
	}
}
