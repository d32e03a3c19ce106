/*
 * Moves a target toward the point (75, -3, 0) each frame until GunRange.TheEnd is set, easing
 * faster by BoostSpeed within 4 units of x = 75, and takes HitPower off Life for each trigger
 * entry by an object tagged "Bullet".
 */
using UnityEngine;

 [System.Serializable]
public class TargetMove : MonoBehaviour
{
	
	public  float speed ;
	
	public  float BoostSpeed ;
	
	public  float Life ;
	
	public  float HitPower ;
	
	public TargetMove() 
	
	{
		
		Life = 100 ;
		
		// With these defaults one hit leaves Life at 49 and a second leaves -2.
		HitPower = 51 ;
		
	}
	
	public virtual  void  Update (  )   {
		
		if (!GunRange.TheEnd)
		{
			
			
			if (Mathf.Abs(transform.position.x - 75) > 4) transform.position = Vector3.Lerp (transform.position, new Vector3(75f, -3f, 0f), Time.deltaTime * speed);
			
			if (Mathf.Abs(transform.position.x - 75) <= 4) transform.position = Vector3.Lerp (transform.position, new Vector3(75f, -3f, 0f), Time.deltaTime * speed * BoostSpeed);
			
		}
	}
	
	public virtual  void  OnTriggerEnter2D ( Collider2D coll  )   
	             
    {
        if (coll.gameObject.tag == "Bullet")
        {
            Life -= HitPower;            
        }
	}
	
	public virtual  void  Main (  )   {
		
	}
	
}
