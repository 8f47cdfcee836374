/*
 * Acts as a damage trigger. When "Achilles" touches it while spartan plays "attack" and
 * StatesCS.attacking is false, it spawns blood, plays hit sounds and stealth's "gethit01", and
 * lowers the life bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class killadesert : MonoBehaviour
{
	public Transform stealth;
	public Transform bloodp;
	public Transform spartan;
	public Image life;
	public Transform blood;
	public AudioClip cry;
	public AudioClip blow;
	public AudioClip sword;
	
	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
			if (spartan.GetComponent<Animation>().IsPlaying("attack"))
				if (!StatesCS.attacking)
				{
					var a = Instantiate(blood, bloodp.position, Quaternion.identity);
					// Parenting the blood to bloodp makes the effect follow that point as it
					// moves.
					a.parent = bloodp;
					GetComponent<AudioSource>().PlayOneShot(blow);
					GetComponent<AudioSource>().PlayOneShot(cry);
					stealth.GetComponent<Animation>().CrossFade("gethit01");
					life.fillAmount = life.fillAmount - 0.05f;
					// Both values drop by 0.05 per hit, so 20 hits take a full value of 1 to about
					// 0.
					startdesert.lifev -= 0.05f;
				}
	}

	public void OnTriggerExit(Collider o)
	{
	}

	public void Main()
	{
	}
}
