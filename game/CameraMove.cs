using UnityEngine;
using System;

[Serializable]
public class CameraMove : MonoBehaviour
{

	public Vector3[] waypoint;//waypoints for camera
	private bool isTrigger = false;// select trigger for camera
	public float speed = 1.0f;	// camera speed
	private float startTime;// time to move
	private float journeyLength;//journey length
	
	public virtual void  Start ()
	{
		// fixed waypoint
		waypoint = new Vector3[2];
		// Both waypoints come from scene objects by name, so Start throws if either
		// "CameraWaypoint1" or "CameraWaypoint2" is missing.
		waypoint[0]= GameObject.Find("CameraWaypoint1").transform.position;
		waypoint[1] = GameObject.Find("CameraWaypoint2").transform.position;
	}
	
	public virtual void  Update ()
	{
		if(isTrigger == true)
		{
			// moves from the first waypoint to the second at speed, from the moment of the click
			transform.position = Vector3.Lerp(waypoint[0], waypoint[1], (Time.time - startTime) * speed / journeyLength);
		}
	}
	
	public virtual void  OnGUI ()
	{
		//if button pressed activate isTrigger
		if (GUI.Button( new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.1f,Screen.height*0.05f),"Move Camera") )
		{
			isTrigger = true;
			startTime = Time.time;
			journeyLength = Vector3.Distance(waypoint[0], waypoint[1]);
		}
	}

}
