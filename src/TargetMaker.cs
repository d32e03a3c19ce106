/*
 * Spawns Prefab copies at random heights above this object, rotated Anglee degrees about z,
 * waiting a random time whose upper bound shrinks with each spawn.
 */
using UnityEngine;
using System.Collections;

 [System.Serializable]
public class TargetMaker : MonoBehaviour
{
	
	public  Transform Prefab ;
	
	public  float MinTime ;
	
	public  float MaxTime ;
	
	public  float MinY ;
	
	public  float MaxY ;
	
	public  float Anglee ;
	
	public  float IncreaseSpeed ;
	
	private  float increaseValue ;
	
	public virtual  IEnumerator Start (  )   {
		
		while (true)
		{
			
			if (!GunRange.TheEnd)
			{
				
				// The check comes before the add: MaxTime 3 with IncreaseSpeed 0.4 gives bounds
				// 2.6, 2.2, 1.8, 1.4, 1.0, 0.6, then 0.2, after which the bound stops shrinking.
				if (!(MaxTime - increaseValue <= 0.5f))
				increaseValue += IncreaseSpeed;
				
				
				Transform clone = null;
				
				Vector3 pos = new Vector3(transform.position.x, transform.position.y + Random.Range(MinY,MaxY), transform.position.z);
				
				clone = Object.Instantiate(Prefab, pos, Quaternion.AngleAxis(Anglee,Vector3.forward)) as Transform;
				
			}
			
			yield return new WaitForSeconds(Random.Range(MinTime, MaxTime - increaseValue));
			
		}
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
