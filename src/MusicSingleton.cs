/*
 * Keeps one persistent instance across scene loads: a later copy destroys its own object in Awake,
 * and GetInstance returns the survivor.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour {
	
	static MusicSingleton instance = null;
	
	void Awake () 
{
		if (instance != null && instance !=this ) 
{
			Destroy(gameObject);
		} 
		else 
{
			instance = this;
		
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public static MusicSingleton GetInstance()
	{
		return instance;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
