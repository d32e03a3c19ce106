/*
 * When Player enters this 2D trigger, turns off ChangeAbility and MainPlayerIsKh on Kh's KhMove
 * and points the main camera's CameraFollow at Player. On exit, ChangeAbility is turned back on
 * only if Player is below y 0.
 */
using UnityEngine;

[System.Serializable]
public class ChangePlayerDisable : MonoBehaviour
{
    public GameObject Kh;
    public Transform Player;

    public void OnTriggerEnter2D(Collider2D coll)
     {
        if (coll.transform == Player) {((KhMove)Kh.GetComponent(typeof(KhMove))).ChangeAbility = false; 
                                       ((KhMove)Kh.GetComponent(typeof(KhMove))).MainPlayerIsKh = false;
                                       ((CameraFollow)Camera.main.GetComponent(typeof(CameraFollow))).target = Player;}
     }

    public void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.transform == Player) if (Player.transform.position.y < 0) ((KhMove)Kh.GetComponent(typeof(KhMove))).ChangeAbility = true;
    } 
}
