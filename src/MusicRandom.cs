using UnityEngine;
using System.Collections;

public class MusicRandom : MonoBehaviour {

	public string AudioName;
	public int MinSec;
	public int MaxSec;
	
	bool playmusic = true;
	
	void OnEnable()
	{
		StartCoroutine(Player());
	}
	
	void OnDisable()
	{
		playmusic = false;
	}

	IEnumerator Player () {

		bool ok = true;
		playmusic = true;
		// OnDisable clears the flag, but the loop only sees it after the current wait; re-enabling
		// sets it again.
		while (playmusic == ok)
		{
			AudioController.Play (AudioName,1,0,0);
			// The int overload is used, so MaxSec itself is never picked: 2 and 5 give 2, 3 or 4
			// seconds.
			yield return new WaitForSeconds(Random.Range(MinSec,MaxSec));
		}
	}
}
