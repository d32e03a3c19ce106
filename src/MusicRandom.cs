using UnityEngine;
using System.Collections;

public class MusicRandom : MonoBehaviour {

	public string AudioName;
	public int MinSec;
	public int MaxSec;
	
	bool playmusic = true;
	
	void OnEnable()
	{
		StartCoroutine("Player");
	}
	
	void OnDisable()
	{
		playmusic = false;
		StopCoroutine("Player");
	}

	IEnumerator Player () {

		bool ok = true;
		playmusic = true;
		// OnDisable clears the flag and stops the loop; re-enabling starts a new one.
		while (playmusic == ok)
		{
			AudioController.Play (AudioName,1,0,0);
			// The int overload is used, so MaxSec itself is never picked: 2 and 5 give 2, 3 or 4
			// seconds.
			yield return new WaitForSeconds(Random.Range(MinSec,MaxSec));
		}
	}
}
