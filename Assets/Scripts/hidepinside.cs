/*
 * Shows the map object while the object named "Achilles" is inside this trigger, and hides it
 * again when that object leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class hidepinside : MonoBehaviour
{
	public Transform map;
	public void OnTriggerEnter(Collider o)
	{

		if (o.name == "Achilles") map.gameObject.active = true;
	}

	public void OnTriggerExit(Collider o)
	{

		if (o.name == "Achilles") map.gameObject.active = false;
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
