/*
 * Keeps the shared static no at 0 for five seconds, then sets it to a random 1 to 4, since Range's
 * upper bound is exclusive.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class dragonfight : MonoBehaviour
{

	public static int no;
	public Transform d;
	public Transform d1;
	public Transform d2;

	IEnumerator Start()
	{
		no=0;
		yield return new WaitForSeconds(5f);
		no=UnityEngine.Random.Range(1,5);
	
	}
	void Update()
	{

	}
}
