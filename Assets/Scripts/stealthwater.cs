/*
 * Drains this instance's lifev while it touches colliders named terrain, playing a sound and a
 * camera shake on first contact and stopping the audio on exit. When lifev reaches zero, Update
 * refills it and sets startwater.boatover.
 */
using System;
using UnityEngine;

[Serializable]
public class stealthwater : MonoBehaviour
{
	public UnityEngine.UI.Image life;

	public float lifev;

	public bool once;

	public AudioClip s1;

	public Transform cam;

	public stealthwater()
	{
		lifev = 1f;
		once = true;
	}

	public virtual void Start()
	{
		lifev = 1f;
	}

	public virtual void OnTriggerEnter(Collider o)
	{
		if (o.name.StartsWith("terrain"))
		{
			GetComponent<AudioSource>().PlayOneShot(s1);
			cam.GetComponent<Animation>().Play("shake");
			life.fillAmount = life.fillAmount - 0.001f;
			lifev -= 0.001f;
		}
	}

	public virtual void OnTriggerExit(Collider o)
	{
		if (o.name.StartsWith("terrain"))
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	public virtual void OnTriggerStay(Collider o)
	{
		if (o.name.StartsWith("terrain"))
		{
			life.fillAmount = life.fillAmount - 0.001f;
			lifev -= 0.001f;
		}
	}

	public virtual void Update()
	{
		// Refilling to 1 stops boatover from being set again on every following frame.
		if (!(lifev > 0))
		{
			lifev = 1;
			startwater.boatover = true;
		}
	}

	public virtual void Main()
	{
	}
}
