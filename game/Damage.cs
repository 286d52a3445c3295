/*
 * Holds a damage amount, which starts at 100 for each instance.
 */
using UnityEngine;
using System;

[Serializable]
public class Damage : MonoBehaviour
{
	
	public float damage;

	public Damage ()
	{
		damage = 100f;
	}
}
