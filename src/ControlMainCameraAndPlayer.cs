/*
 * Clicking this object starts a coroutine that waits until the player is within 0.5 units in x and
 * PointGo2 reports MidAnimation, then freezes the player, stops camera following and steps the
 * main camera's zoom and height toward this object. Once zoomed, BackToNormal plays an optional
 * sound, toggles ObjToActive and ObjToDeactive, and restores camera following, animator speed and
 * walking in timed stages, either at once or, when EndByDialog is set, after this object's
 * Dialogue finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ControlMainCameraAndPlayer : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject Player;
    public GameObject ObjToActive;
    public GameObject ObjToDeactive;
    public float speed;
    /// <summary>
    /// When true and the dialogue is not yet finished, BackToNormal waits for Dialogue.Finished
    /// before restoring anything.
    /// </summary>
    public bool EndByDialog = false;
    public string AudioName ;
    private  Vector3 currentPosition;

    public System.Collections.IEnumerator OnMouseDown()
    {
        var reached = false;
        var zoomed = false;

        // Polls every 0.1 s with no timeout, so the sequence goes on only when the player reaches
        // this object during MidAnimation.
        while (reached == false)
            {
        if(Mathf.Abs (Player.transform.position.x - transform.position.x) < 0.5f)
           if(((PointGo2) Player.GetComponent(typeof(PointGo2))).MidAnimation == true)
                    {
                    ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = true;
                    ((Animator) Player.GetComponent(typeof(Animator))).speed = 0.001f;
                    ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).Following = false;
                    reached = true;
                    }
            yield return new WaitForSeconds(0.1f);
            }

        while (zoomed == false)
                {
                // Zooms in and lowers the camera by speed per step until the size is under 1.2 and
                // the camera is at or below this object.
                if (((Camera) MainCamera.GetComponent(typeof(Camera))).orthographicSize > 1.1f ) ((Camera) MainCamera.GetComponent(typeof(Camera))).orthographicSize -= speed;
                if (MainCamera.transform.position.y > transform.position.y) MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,MainCamera.transform.position.y - speed, MainCamera.transform.position.z);
                // Example with speed 0.05 starting from size 1.75: the size drops below 1.2 after
                // 12 steps, at 1.15, about 0.12 s of waits.
                if(!zoomed) if(((Camera) MainCamera.GetComponent(typeof(Camera))).orthographicSize < 1.2f ) if(MainCamera.transform.position.y <= transform.position.y)
                            {
                            // BackToNormal runs as its own coroutine, and this loop ends on the
                            // same pass.
                            StartCoroutine( BackToNormal());                         
                            zoomed = true;
                            }             
               yield return new WaitForSeconds(0.01f);         
			   }
    }

    public System.Collections.IEnumerator BackToNormal()
    {
 			// Plays AudioName through AudioController unless it is empty.
 			if(AudioName != string.Empty)AudioController.Play(AudioName);            

            bool finished = false;
        // Restores right away when no dialogue gate is set or the dialogue has already finished.
        if(EndByDialog == false || ((Dialogue) GetComponent(typeof(Dialogue))).Finished == true)
        {                   
                if(ObjToActive) ObjToActive.SetActive (true);
                if(ObjToDeactive) ObjToDeactive.SetActive (false);
                // The objects switch first; following resumes 3 s later at half animator speed,
                // and walking returns 2 s after that at full speed.
                yield return new WaitForSeconds(3);
                ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).Following = true;
                ((Animator) Player.GetComponent(typeof(Animator))).speed = 0.5f;
                yield return new WaitForSeconds(2);
                ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
                ((Animator) Player.GetComponent(typeof(Animator))).speed = 1;
        }

        else
        {
                // Checks Dialogue.Finished every 0.1 s; once it is set, following resumes at
                // animator speed 0.1, full speed returns 1 s later, and walking plus the object
                // switches come after another second.
                while (finished == false)
                        {

                        if(((Dialogue) GetComponent(typeof(Dialogue))).Finished == true)
                            {                           
                            ((CameraFollow) MainCamera.GetComponent(typeof(CameraFollow))).Following = true;
                            ((Animator) Player.GetComponent(typeof(Animator))).speed = 0.1f;
                            yield return new WaitForSeconds(1);
                            ((Animator) Player.GetComponent(typeof(Animator))).speed = 1;
                            yield return new WaitForSeconds(1);
                            ((PointGo2) Player.GetComponent(typeof(PointGo2))).DisableWalking = false;
                            if(ObjToActive) ObjToActive.SetActive (true);
                            if(ObjToDeactive) ObjToDeactive.SetActive (false);
                            finished = true;
                            }
                            yield return new WaitForSeconds(0.1f);
                        }
        }
    }
	
}
