/*
 * Spins two fan objects every frame at wingsSpeed degrees per second, 1000 by default.
 */
using UnityEngine;
using System;

[Serializable]
public class HeliMainWingSpin : MonoBehaviour
{
	
	public GameObject backFan;
	public GameObject topfan;
	public float wingsSpeed;
	
	public HeliMainWingSpin ()
	{
		wingsSpeed = 1000;
	}
		
	public virtual void  Update ()
	{
		// The back fan turns about its own x axis, the top fan about its z axis.
		backFan.transform.Rotate (wingsSpeed * Time.deltaTime, 0, 0); 		
		topfan.transform.Rotate (0, 0, wingsSpeed * Time.deltaTime);
	}
}
