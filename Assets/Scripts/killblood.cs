/*
 * Removes its own game object one second after Start, which Unity runs as a coroutine because it
 * returns IEnumerator.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class killblood : MonoBehaviour
{

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		if (transform != null) Destroy(transform.gameObject);
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
