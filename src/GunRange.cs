/*
 * Holds the shooting range's state and menu actions. Score, Bullet and TheEnd are static, shared
 * by every instance and reset in Awake. StartIt starts the game and sets the animator speed to 1.
 * The reset and exit methods start coroutines that restore normal time, play a UI sound, wait one
 * second and load a scene. A trigger tagged Magazine adds 10 bullets.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GunRange : MonoBehaviour
{
    public Transform Gun;
    
    public GameObject Arm;
    
    public GameObject Head;
    
    public GameObject Target;
    
    public float DistanceTarget;
    
    private float ShootArea;
    
    private bool once;
    
    public Rigidbody2D BulletPrefab;
    
    public float BulletSpeed;
    
    public float xx;
    
    public float yy;
    
    [NonSerialized]
    public static int Score;
    
    public GameObject ScoreObj;
    
    public GameObject TargetMaker;
    
    public GameObject BulletObj;
    
    [NonSerialized]
    public static bool TheEnd;
    
    public bool StartGame;
    
    private bool once2;

    private bool once3;
    
    [NonSerialized]
    public static int Bullet = 30;

    /// <summary>
    /// Static fields survive scene loads. Without these resets, a reloaded range would keep the
    /// previous score, ammo and end flag.
    /// </summary>
    public virtual void Awake()
    {
        TheEnd = false;
        Bullet = 30;
        Score = 0;
    }

    public virtual void StartIt()
    {
        StartGame = true;
        ((Animator) GetComponent(typeof (Animator))).speed = 1;
    }

    public virtual void ResetScene()
    {
        StartCoroutine_Auto(ResetScene2());
    }

    public virtual void Exit()
    {
        StartCoroutine_Auto(Exit2());
    }

    public virtual void ExitNoSave()
    {
        StartCoroutine_Auto(ExitNoSave2());
    }

    public virtual IEnumerator ResetScene2()
    {
        // timeScale is restored first because WaitForSeconds counts scaled time; with a timeScale
        // of 0, the wait would never complete.
        Time.timeScale = 1;
        AudioController.Play("uibtn");
        yield return new WaitForSeconds(1);
        Application.LoadLevel(Application.loadedLevelName);
    }

    public virtual IEnumerator Exit2()
    {
        Time.timeScale = 1;
        AudioController.Play("uibtn");
        yield return new WaitForSeconds(1);
        // Only this path saves, under the name Game, before loading the menu scene.
        LevelSerializer.SaveGame("Game");
        Application.LoadLevel("02.MenuSound");
    }

    public virtual IEnumerator ExitNoSave2()
    {
        Time.timeScale = 1;
        AudioController.Play("uibtn");
        yield return new WaitForSeconds(1);
        Application.LoadLevel("02.MenuSound");
    }

    public virtual void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Magazine")
        {
            ((Animation) coll.gameObject.GetComponent(typeof (Animation))).Play("TargetDestroy");
            // Each magazine adds 10 bullets with no upper limit. Destroy is delayed one second so
            // the TargetDestroy animation has time to play.
            Bullet += 10;
            Destroy(coll.gameObject, 1);
        }
    }

    public virtual void Main()
    {
    }
}
