/*
 * Spawns two prefabs at this object's position and rotation, two seconds apart, and gives each
 * one's PatrolBehavior the same walkPoints array.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class GenOnSuccess : MonoBehaviour
{
    public GameObject genObj1;
    public GameObject genObj2;
    public Transform[] walkPoints;

	IEnumerator Start()
    {
        PatrolBehavior pb = ((GameObject)Instantiate(genObj1, transform.position, transform.rotation)).GetComponent<PatrolBehavior>();
        pb.walkPoints = walkPoints;
        // Start runs as a coroutine, so this pause delays only the second spawn.
        yield return new WaitForSeconds(2);
        PatrolBehavior pb2 = ((GameObject)Instantiate(genObj2, transform.position, transform.rotation)).GetComponent<PatrolBehavior>();
        pb2.walkPoints = walkPoints;
    }
}
