/*
 * Shakes the object while enabled by rotating it about the back axis at a random rate within
 * ±ShakyAmount, scaled by frame time. It waits a random interval of up to speed seconds between
 * steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ShakyRotate : MonoBehaviour
{
public float ShakyAmount = 1;
public float speed = 0.5f;
private float RotateSpeed;
public virtual void  OnEnable (){
StartCoroutine(Shake());
}
public virtual void  Start (){
}

	public virtual IEnumerator Shake (){
		while(true){
		RotateSpeed = UnityEngine.Random.Range(0 - ShakyAmount,0+ShakyAmount);
		transform.Rotate((Vector3.back)*RotateSpeed*(Time.deltaTime));
		
yield return  new WaitForSeconds (UnityEngine.Random.Range(0.001f,speed));
}
}

public virtual void  Main (){
}
}
