/*
 * Damages the player when "Achilles" touches this trigger while the wolf plays "claws2HitCombo"
 * and StatesCS.attacking is false. Each hit plays sounds and stealth's "gethit01", and takes 0.005
 * off both the life bar and lifev.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class killachilies : MonoBehaviour
{
	public Transform stealth;
	public Image life;
	public float lifev;
	public AudioClip cry;
	public AudioClip blow;
	public Transform wolf;

	public killachilies()
	{
		lifev = 1;
	}

	public void Start()
	{
	}

	public void OnTriggerEnter(Collider o)
	{
		if (o.name == "Achilles")
			if (wolf.GetComponent<Animation>().IsPlaying("claws2HitCombo"))
				if (!StatesCS.attacking)
				{
					GetComponent<AudioSource>().PlayOneShot(blow);
					GetComponent<AudioSource>().PlayOneShot(cry);
					stealth.GetComponent<Animation>().CrossFade("gethit01");
					life.fillAmount = life.fillAmount - 0.005f;
					lifev -= 0.005f;
				}
	}

	public void Update()
	{
		// Once lifev reaches 0, after about 200 hits of 0.005, this sets start.playerdead and
		// refills lifev to 1.
		if (lifev <= 0)
		{
			lifev = 1;
			start.playerdead = true;
		}
	}

	public void Main()
	{
	}
}
