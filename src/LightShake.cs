/*
 * Flickers all child sprites to one shared random alpha at random 0.01 to 0.2 second intervals,
 * playing a spark on bright flickers.
 */
using UnityEngine;
using System.Collections;

public class LightShake : MonoBehaviour {

	public float MaxAlpha = 0.6f;
	public Transform me;
	
	void OnEnable()
	{
		StartCoroutine(Shake());
	}
	
	IEnumerator Shake () {
		SpriteRenderer[] children;
		children = GetComponentsInChildren<SpriteRenderer>();
		while(true)
		{
		
			// The range includes negative values; only draws above 0.3, with me assigned, play the
			// spark.
			float randomAlpha = Random.Range(-0.3f,MaxAlpha);
			int i = 0;
			while (i < children.Length) {
				children[i].color = new Color(children[i].color.r,children[i].color.g,children[i].color.b,randomAlpha);
				i++;
			}	
			if (randomAlpha > 0.3f && me)
			{
				AudioController.Play ("spark",me,randomAlpha + 0.4f,0,0);
			}
			yield return new WaitForSeconds(Random.Range(0.01f,0.2f));
		}
	}
}
