/*
 * Moves this object forward at 30 units per second and destroys it three seconds after Start.
 */
using System;
using UnityEngine;

[Serializable]
public class throwball : MonoBehaviour
{
	public int speed;

	public virtual void Start()
	{
		speed = 30;
		UnityEngine.Object.Destroy(gameObject, 3);
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
	}

	public virtual void Main()
	{
	}
}
