/*
 * Reacts when a collider whose name starts with "ob" enters: it plays the sound and sets
 * starthorse.pos and npos to 2. The horse and assassin then crossfade into their death animations.
 */
using System;
using UnityEngine;

[Serializable]
public class killhorse : MonoBehaviour
{
	public Transform horse;
	public Transform assassin;

	public void OnTriggerEnter(Collider o)
	{
		if (o.transform.name.StartsWith("ob"))
		{
			GetComponent<AudioSource>().Play();
			starthorse.pos = 2;
			starthorse.npos = 2;
			horse.transform.GetComponent<Animation>().CrossFade("horse_running_death");
			assassin.transform.GetComponent<Animation>().CrossFade("H_Warlock_death_with_Horse");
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
