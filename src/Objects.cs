using UnityEngine;
using System.Collections;

/// <summary>
/// A scene object that, once Pickable, is taken into the main camera's Inventory when touched and
/// the player has walked to it.
/// </summary>
[System.Serializable]
public class Objects : MonoBehaviour
{
	public GameObject Player;
	public bool Pickable;
	bool once;

	public IEnumerator OnMouseDown ()
	{
		while (Pickable && !once)
		{
			if (Mathf.Abs(Player.transform.position.x - transform.position.x) < 0.5f && Player.GetComponent<PointGo2>().MidAnimation)
			{
				Camera.main.GetComponent<Inventory>().item.Add(gameObject);
				once = true;
				gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
}
