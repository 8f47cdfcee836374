/*
 * When "Achilles" enters, this deactivates the map and t objects and shows sm for five seconds. On
 * exit, map and t are reactivated, while sm is left to the timer.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class hideterrain : MonoBehaviour
{
	public Transform map;
	public Transform t;
	public Transform sm;
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
		{
			map.gameObject.active = false;
			t.gameObject.active = false;
			sm.gameObject.active = true;
			StartCoroutine(close());
		}
	}

	public void OnTriggerExit(Collider o)
	{
		if (o.name == "Achilles")
		{
			map.gameObject.active = true;
			t.gameObject.active = true;
		}
	}

	/// <summary>
	/// Runs once per entry, so re-entering within 5 s starts another timer.
	/// </summary>
	public IEnumerator close()
	{
		yield return new WaitForSeconds(5);
		sm.gameObject.active = false;
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
