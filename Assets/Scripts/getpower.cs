/*
 * Acts as a one-time pickup for the object named "Achilles". It plays a sound and the plane's
 * "clearing" animation, then adds one to displaydesert.ono.
 */
using System;
using UnityEngine;

[Serializable]
public class getpower : MonoBehaviour
{
	public Transform plane;
	public AudioClip sp;
	
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
		{
			// The renderer and collider are switched off at once so the pickup can't fire again.
			// Destroy is delayed 4 s, which keeps the AudioSource alive while the clip plays.
			GetComponent<Renderer>().enabled = false;
			GetComponent<Collider>().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(sp);
			plane.GetComponent<Animation>().Play("clearing");
			displaydesert.ono++;
			Destroy(gameObject, 4);
		}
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
