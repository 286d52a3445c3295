/*
 * Turns the enemy each frame toward the object named "Main Camera" while play is active, rotating
 * about the vertical axis only.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyRotation : MonoBehaviour
{
	Vector3 targetDir;

	public virtual void  Update ()
	{
		EnemyRotate ();
	}
	
	public virtual void  EnemyRotate ()
	{
		//		NORMAL Rotation
		if (menu.isPlay == true) {
			// A Slerp factor of 2*deltaTime covers only part of the remaining angle each frame, so
			// the turn eases in rather than snapping.
			Vector3 eulerAngles = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Main Camera").transform.position- transform.position), 2*Time.deltaTime).eulerAngles;			
			// Zeroing pitch and roll keeps the enemy upright.
			eulerAngles.x=0;
			eulerAngles.z=0;
			
			
			transform.rotation = Quaternion.Euler(eulerAngles);
			targetDir = GameObject.Find ("Main Camera").transform.position - transform.position;
		}
	}

}
