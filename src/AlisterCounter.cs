using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts Seconds down on its Text as DrinkCounter does; TimeFinished once it reaches zero.
/// </summary>
[System.Serializable]
public class AlisterCounter : MonoBehaviour
{
	public int Seconds;
	public bool TimeFinished;
	float endTime;

	public void Start ()
	{
		endTime = Time.time + Seconds;
	}

	public void Update ()
	{
		int Sec = Mathf.CeilToInt(endTime - Time.time);
		if (Sec <= 0)
		{
			Sec = 0;
			TimeFinished = true;
		}
		GetComponent<Text>().text = "00:" + Sec.ToString("00");
	}
}
