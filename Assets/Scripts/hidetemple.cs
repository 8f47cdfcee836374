/*
 * When "Achilles" enters, this hides t's renderer and the map object and shows sm for five
 * seconds. On exit, the map and t's renderer come back, but sm is left to the timer.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class hidetemple : MonoBehaviour
{
	public Transform t;
	public Transform map;
	public Transform sm;
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
		{
			t.GetComponent<Renderer>().enabled = false;
			map.gameObject.active = false;
			sm.gameObject.active = true;
			StartCoroutine(close());
		}
	}

	public void OnTriggerExit(Collider o)
	{
		if (o.name == "Achilles")
		{
			map.gameObject.active = true;
			t.GetComponent<Renderer>().enabled = true;
		}
	}

	public void Start()
	{

	}

	public void Update()
	{
	}

	/// <summary>
	/// Runs once per entry, so re-entering within 5 s starts a second timer.
	/// </summary>
	public IEnumerator close()
	{
		yield return new WaitForSeconds(5);
		sm.gameObject.active = false;
	}

	public void Main()
	{
	}
}
