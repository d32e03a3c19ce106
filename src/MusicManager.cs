/*
 * Adds two looping audio sources on wake: one plays SoundClip at pitch 0.92, the other replays
 * SoundClip2 every 8.5 to 13 seconds at a random pitch. Outside DestroyLevel and DestroyLevel2,
 * objectt is kept across scene loads; Update destroys this object in those scenes or when
 * DeleteBul is set.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {

	
	public AudioClip SoundClip;
	
	AudioSource SoundSource;
	
	public AudioClip SoundClip2;
	
	AudioSource SoundSource2;
	
	public float MizaneSeda;

	public string DestroyLevel;
	public string DestroyLevel2;
	
	public bool DeleteBul;
	public Transform objectt; 
	

	
	
	void Awake () {
				if (DeleteBul == true)
						Destroy (objectt.gameObject);

				if (Application.loadedLevelName != DestroyLevel && Application.loadedLevelName != DestroyLevel2)
						DontDestroyOnLoad (objectt);
				SoundSource = (AudioSource)gameObject.AddComponent (typeof(AudioSource));
				
				SoundSource.audio.volume = MizaneSeda;
				
				SoundSource.loop = true;
				
				SoundSource2 = (AudioSource)gameObject.AddComponent (typeof(AudioSource));
				
				SoundSource2.volume = MizaneSeda;
				
				SoundSource2.loop = true;
	}
	
	IEnumerator Start () {
		
		
		
		if (!SoundSource.isPlaying) {
			
			SoundSource.clip = SoundClip;
			SoundSource.pitch = 0.92f;
			SoundSource.Play();
			
		}


		SoundSource2.clip = SoundClip2;

		while (true) {
			
			
			SoundSource2.pitch = Random.Range(0.4f,0.9f);
			SoundSource2.Play();
			
			// Each pass calls Play again, which restarts SoundClip2 from the beginning.
			yield return new WaitForSeconds(Random.Range(8.5f, 13f));
			
		}

		
	}


	void Update () {

		bool ok = true;
	    	
		if (DeleteBul == ok || Application.loadedLevelName == DestroyLevel || Application.loadedLevelName == DestroyLevel2)
			Destroy (gameObject);
	}
	
	
}
