/*
 * Destroys the assigned object, or this component's own object if none is set, destroyTime seconds
 * after it wakes.
 */
using UnityEngine;
using System;

[Serializable]
public class DestroyAfterTime : MonoBehaviour
{
	
	public float destroyTime;
	public GameObject destroyObj;

	public DestroyAfterTime ()
	{
		destroyTime = 2;
	}
		
	public virtual void  Awake ()
	{
		if (destroyObj == null) 
			destroyObj = gameObject; 
		
		Destroy (destroyObj, destroyTime); 
	}

}
