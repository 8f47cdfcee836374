/*
 * Destroys this object in any frame where starthorse.pos is 0 and its z position is not exactly 0.
 */
using System;
using UnityEngine;

[Serializable]
public class killerain : MonoBehaviour
{
	public Transform player;
	
	public void Start()
	{
	}

	public void Update()
	{
		if (starthorse.pos == 0)
			if (transform.position.z != 0)
			{
				Debug.Log("1");
				Destroy(gameObject);
			}
	}

	public void Main()
	{
	}
}
