/*
 * Logs the name of every collider that leaves this object's trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class test : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnTriggerExit(Collider o)
	{
		Debug.Log("New Spartan Collider exiting " + o.name);
	}

	public virtual void Main()
	{
	}
}
