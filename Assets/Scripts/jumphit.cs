/*
 * Reacts to trigger contacts by the other collider's name prefix, setting shared state in fly and
 * startjungle.
 */
using System;
using UnityEngine;

[Serializable]
public class jumphit : MonoBehaviour
{
	public Transform blood;
	public AudioClip land;
	
	public void OnTriggerEnter(Collider o)
	{
		Debug.Log(String.Empty + o.name);
		// On an "ob" contact, this spawns blood, sets fly state 2 with speed 10, marks
		// startjungle.playerdead and deactivates this object.
		if (o.name.StartsWith("ob"))
		{
			fly.minus = true;
			Instantiate(blood, transform.position, Quaternion.identity);
			fly.p = 2;
			fly.speed = 10;
			fly.minus = true;
			startjungle.playerdead = true;
			gameObject.active = false;
		}
		if (o.name.StartsWith("cutscene"))
		{
			// A "cutscene" contact sets both fly.p and fly.np to 3.
			fly.p = 3;
			fly.np = 3;
		}
		if (o.name.StartsWith("plat"))
		{
			// A "plat" contact stops movement with state 0 and speed 0, then plays the landing
			// sound and the "LANDING" crossfade.
			fly.p = 0;
			fly.speed = 0;
			GetComponent<AudioSource>().PlayOneShot(land);
			transform.GetComponent<Animation>().CrossFade("LANDING");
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
