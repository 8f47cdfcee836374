/*
 * Reacts when a collider whose name starts with "obwood" enters and the assassin is not already in
 * "H_Warlock_death_with_Horse". It plays the sound and two camera animations and sets
 * starthorse.pos and npos to 2. The assassin then plays its hit and death animations while the
 * horse idles.
 */
using System;
using UnityEngine;

[Serializable]
public class killassassinhorse : MonoBehaviour
{
	public Transform horse;
	public Transform assassin;
	public Transform cam;
	public Transform cam2;
	
	public void OnTriggerEnter(Collider o)
	{
		if (o.transform.name.StartsWith("obwood"))
		{
			if (!assassin.transform.GetComponent<Animation>().IsPlaying("H_Warlock_death_with_Horse"))
			{
				// Game time then runs at one fifth of normal speed for everything that uses scaled
				// time.
				Time.timeScale = 0.2f;
				GetComponent<AudioSource>().Play();
				cam.transform.GetComponent<Animation>().Play("roundhorse");
				cam2.transform.GetComponent<Animation>().Play("camhorse");
				starthorse.pos = 2;
				starthorse.npos = 2;
				// Disabling that obstacle's box collider keeps it from firing this reaction again.
				o.transform.GetComponent<BoxCollider>().enabled = false;
				assassin.transform.GetComponent<Animation>().CrossFade("H_Warlock_Getting_Hit");
				horse.transform.GetComponent<Animation>().CrossFade("horse_Idle");
				assassin.transform.GetComponent<Animation>().CrossFadeQueued("H_Warlock_Death");
			}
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
