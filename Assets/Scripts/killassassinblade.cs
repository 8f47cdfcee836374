/*
 * Acts as a damage trigger. When the collider "Bip01 Pelvis" touches it while spartan plays
 * "attack" and StatesCS.attacking is false, it spawns blood on bloodp, plays hit sounds and
 * stealth's "gethit", and removes 0.02 from the life bar and startassassin.lifev.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class killassassinblade : MonoBehaviour
{
	public Transform stealth;
	public Transform bloodp;
	public Transform spartan;
	public Image life;
	public Transform blood;
	public AudioClip cry;
	public AudioClip blow;
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Bip01 Pelvis")
			if (spartan.GetComponent<Animation>().IsPlaying("attack"))
				if (!StatesCS.attacking)
				{
					var a = Instantiate(blood, bloodp.position, Quaternion.identity);
					a.parent = bloodp;
					GetComponent<AudioSource>().PlayOneShot(blow);
					GetComponent<AudioSource>().PlayOneShot(cry);
					stealth.GetComponent<Animation>().CrossFade("gethit");
					life.fillAmount = life.fillAmount - 0.02f;
					startassassin.lifev -= 0.02f;
					// Starting from 1, about 50 such hits bring lifev to 0, which sets
					// startassassin.playerdead.
					if (startassassin.lifev <= 0)
					{
						startassassin.playerdead = true;
					}
				}
	}

	public void OnTriggerExit(Collider o)
	{
	}

	public void Main()
	{
	}
}
