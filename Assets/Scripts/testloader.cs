/*
 * Loads the scene named 1 as soon as this object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class testloader : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("1");
	}

	public virtual void Main()
	{
	}
}
