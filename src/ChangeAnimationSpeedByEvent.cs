/*
 * Sets the playback speed of the legacy Animation's default clip, either to a given value or to a
 * random one between MinSpeed and MaxSpeed.
 */
using UnityEngine;

[System.Serializable]
public class ChangeAnimationSpeedByEvent : MonoBehaviour
{
	public float MinSpeed;
	public float MaxSpeed;

    public void AnimationSpeed (float AnimSpeed)
	{animation[animation.clip.name].speed = AnimSpeed;}

    public void RandomSpeed (float RndPutZero)
	{animation[animation.clip.name].speed = Random.Range(MinSpeed,MaxSpeed);}
}
