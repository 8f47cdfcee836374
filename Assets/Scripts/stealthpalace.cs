/*
 * Handles the trigger contacts of this object in the palace level and keeps its life in the static
 * lifev, mirrored in the life bar. Obstacles drain life both on entry and while overlapping, and
 * cutscene triggers set startpalace.cuts, clear climb and are destroyed. Elvenarrow hits either
 * hurt the king or, when attackpalace.defence is on, spawn theepori and turn the arrow to a random
 * heading. Start resets lifev to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class stealthpalace : MonoBehaviour
{
	public AudioClip s1;

	public UnityEngine.UI.Image life;

	public AudioClip hitsound;

	public AudioClip defencesound;

	public Transform splash;

	public Transform splashpoint;

	public Transform theepori;

	public Transform theeporipoint;

	public Transform king;

	[NonSerialized]
	public static float lifev = 1f;

	public virtual void OnTriggerEnter(Collider o)
	{
		if (o.name.StartsWith("obstacle"))
		{
			life.fillAmount = life.fillAmount - 0.05f;
			lifev -= 0.05f;
			if (!(lifev > 0))
			{
				startpalace.playerwalldead = true;
			}
			GetComponent<AudioSource>().PlayOneShot(s1);
		}
		if (o.name.StartsWith("cutscene"))
		{
			startpalace.cuts = true;
			startpalace.climb = false;
			UnityEngine.Object.Destroy(o.gameObject);
		}
		// Arrows are ignored once startpalace.playerdead is set, but the obstacle and cutscene
		// checks above still run.
		if (!o.name.StartsWith("elvenarrow") || startpalace.playerdead)
		{
			return;
		}
		if (!attackpalace.defence)
		{
			UnityEngine.Object.Instantiate(splash, splashpoint.transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(hitsound);
			king.transform.GetComponent<Animation>().CrossFade("hit 1");
			// An arrow hit costs 0.3, so from full life three hits leave 0.1 and a fourth goes
			// below zero.
			lifev -= 0.3f;
			life.fillAmount = life.fillAmount - 0.3f;
			if (!(lifev > 0))
			{
				startpalace.playerdead = true;
				GetComponent<AudioSource>().PlayOneShot(s1);
			}
		}
		else
		{
			UnityEngine.Object.Instantiate(theepori, theeporipoint.transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(defencesound);
			// Integer Random.Range excludes its maximum, so pitch is -20 to 19 degrees and yaw 160
			// to 199.
			o.transform.rotation = Quaternion.Euler(UnityEngine.Random.Range(-20, 20), UnityEngine.Random.Range(160, 200), 0);
		}
	}

	public virtual void OnTriggerStay(Collider o)
	{
		// The lifev guard stops further drain and a repeated death sound once life is used up.
		if (o.name.StartsWith("obstacle") && !(lifev <= 0))
		{
			life.fillAmount = life.fillAmount - 0.001f;
			lifev -= 0.001f;
			if (!(lifev > 0))
			{
				startpalace.playerwalldead = true;
				GetComponent<AudioSource>().PlayOneShot(s1);
			}
		}
	}

	public virtual void Start()
	{
		lifev = 1f;
	}

	public virtual void Main()
	{
	}
}
