/*
 * When a collider whose name starts with "aim" enters or stays in this trigger, r is turned to
 * face it and this object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class junglearrowlookat : MonoBehaviour
{
	public Transform r;
	
	public void Start()
	{
	}

	public void OnTriggerEnter(Collider o)
	{
		if (o.name.StartsWith("aim"))
		{
			r.transform.LookAt(o.transform);
			Destroy(gameObject);
		}
	}

	public void OnTriggerStay(Collider o)
	{
		if (o.name.StartsWith("aim"))
		{
			r.transform.LookAt(o.transform);
			Destroy(gameObject);
		}
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
