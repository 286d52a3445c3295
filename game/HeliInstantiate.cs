using System;
using UnityEngine;

[Serializable]
public class HeliInstantiate : MonoBehaviour
{
	public Transform heli;//INSTANTIATE TRANSFORM
	int instantiateTime = 5;
	
	public Transform[] heliStartPosition; //START POSITIONS
	int NUMBER_OF_HELI_POSITION = 7;  //NUMBER OF HELI'S START POSITIONS
	bool isHeliInstantiate = false;// HELI INSTANTIATED?
	
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		// Only one helicopter exists at a time. The first appears after 5 seconds of game time.
		if(	Time.time > (instantiateTime) && isHeliInstantiate == false)//when current time is past the next helicopter start time
		{
		    // The upper bound is exclusive, giving indices 0..6, so heliStartPosition needs at
		    // least 7 entries.
		    int randomPosition = UnityEngine.Random.Range(0, NUMBER_OF_HELI_POSITION);
			isHeliInstantiate = true;
			
		
			Instantiate(heli,heliStartPosition[randomPosition].position,Quaternion.identity);//create new helicopter from helicopter prefab
		}
		
		// Detection relies on the clone's name "Apache(Clone)", so renaming the prefab breaks
		// respawning.
		if(GameObject.Find("Apache(Clone)") == null && isHeliInstantiate == true)
		{
			isHeliInstantiate = false;
			
			// The next helicopter comes 100 seconds after the last one is gone; the cast truncates
			// the time to whole seconds.
			instantiateTime = (int)(Time.time + 100); //change next helicopter start time
		}
	}

}
