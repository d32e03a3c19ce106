/*
 * Each frame sets MaxZoom on MainCam's CameraFollow from the camera's horizontal distance to
 * DestinationObj, then logs the value.
 */
using UnityEngine;

[System.Serializable]
public class CamFollowControl : MonoBehaviour
{
    public GameObject DestinationObj;
    public GameObject MainCam;
    public float varr;
    public float varr2;

    public CamFollowControl() {}

    public virtual void Start() {}

    public virtual void Update()
    {
        // The zoom follows the distance scaled down by varr2.
        varr = Mathf.Abs(
            DestinationObj.transform.position.x -
            MainCam.transform.position.x) /
            varr2;

        ((CameraFollow)MainCam.GetComponent(typeof(CameraFollow)))
            .MaxZoom = varr;

        Debug.Log(varr);
    }

    public virtual void Main() {}
}
