using UnityEngine;
using System;

[Serializable]
public class CannonBullet : MonoBehaviour
{
	
	public int bulletspeed;
	public Transform bullet;
	
	public virtual void  FixedUpdate ()
	{
		// Force is added every physics step and grows with bulletspeed, so the bullet keeps
		// accelerating along its local z axis.
		GetComponent<Rigidbody>().AddForce (transform.TransformDirection (new Vector3 (0,0,bulletspeed))); // add force to "Cannon" and move it
	}
}
