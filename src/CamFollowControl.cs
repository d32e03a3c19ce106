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
        // varr is the distance scaled down by varr2, so distance/varr equals varr2 whenever the
        // distance is nonzero; MaxZoom is effectively varr2.
        varr = Mathf.Abs(
            DestinationObj.transform.position.x -
            MainCam.transform.position.x) /
            varr2;

        ((CameraFollow)MainCam.GetComponent(typeof(CameraFollow)))
            .MaxZoom =
                Mathf.Abs(
                    DestinationObj.transform.position.x -
                    MainCam.transform.position.x) /
                    varr;

        Debug.Log(
            Mathf.Abs(
                DestinationObj.transform.position.x -
                MainCam.transform.position.x) /
                varr);
    }

    public virtual void Main() {}
}
