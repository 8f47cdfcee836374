/*
 * Has only empty Start, Update and Main methods, so it does nothing at runtime.
 */
using System;
using UnityEngine;

[Serializable]
public class joystickship : MonoBehaviour
{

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
