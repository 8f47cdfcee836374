/*
 * Acts as a damage trigger for "Achilles". If attackpalace.defence is set, the blow is blocked:
 * theepori is spawned at theeporipoint and a sword sound plays. Otherwise, when StatesCS.attacking
 * is false, it spawns blood on bloodp, plays hit sounds and stealth's "hit 2", and takes 0.05 from
 * the life bar and stealthpalace.lifev.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class killplapal : MonoBehaviour
{
	public Transform stealth;
	public Transform bloodp;
	public Transform spartan;
	public Image life;
	public Transform blood;
	public Transform theepori;
	public Transform theeporipoint;
	public AudioClip cry;
	public AudioClip blow;
	public AudioClip sword;
	
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
			if (attackpalace.defence)
			{
				Instantiate(theepori, theeporipoint.transform.position, Quaternion.identity);
				GetComponent<AudioSource>().PlayOneShot(sword);
			}
			else if (!StatesCS.attacking)
			{
				var a = Instantiate(blood, bloodp.position, Quaternion.identity);
				a.parent = bloodp;
				GetComponent<AudioSource>().PlayOneShot(blow);
				GetComponent<AudioSource>().PlayOneShot(cry);
				stealth.GetComponent<Animation>().CrossFade("hit 2");
				life.fillAmount = life.fillAmount - 0.05f;
				stealthpalace.lifev -= 0.05f;
				// Starting from 1, about 20 hits bring lifev to 0, which sets
				// startpalace.playerdead.
				if (stealthpalace.lifev <= 0)
				{
					startpalace.playerdead = true;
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
