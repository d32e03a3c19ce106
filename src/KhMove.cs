using UnityEngine;

/// <summary>
/// Sits on Kh, the second character: while ChangeAbility a button swaps control between the player
/// and Kh. The one in control walks to taps, the other's walking is locked, and the main camera
/// follows the one in control.
/// </summary>
[System.Serializable]
public class KhMove : MonoBehaviour
{
	public GameObject Player;
	public bool ChangeAbility;
	public bool MainPlayerIsKh;
	public Texture ChangeIcon;
	bool once;
	bool KhWasMain;

	public void OnGUI ()
	{
		if (ChangeAbility)
		{
			GUI.depth = -800;
			GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 800f, Screen.height / 480f), Vector2.zero);
			if (GUI.Button(new Rect(90, 410, 64, 64), ChangeIcon, string.Empty))
				MainPlayerIsKh = !MainPlayerIsKh;
		}
	}

	// Control is handed over only when it changes, so other scripts' locks hold in between.
	public void Update ()
	{
		if (!once || MainPlayerIsKh != KhWasMain)
		{
			Player.GetComponent<PointGo2>().DisableWalking = MainPlayerIsKh;
			GetComponent<PointGo2>().DisableWalking = !MainPlayerIsKh;
			Camera.main.GetComponent<CameraFollow>().target = MainPlayerIsKh ? transform : Player.transform;
			KhWasMain = MainPlayerIsKh;
			once = true;
		}
	}
}
