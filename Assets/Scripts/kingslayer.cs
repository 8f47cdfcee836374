/*
 * Damages the player when this collider touches an object whose name starts with Achilles while
 * the orc transform is playing attack. Health is lowered in two places, the life image fill and
 * achiliesport.lifev, each cut by 0.05 per hit, so twenty hits take a value of 1.0 down to zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class kingslayer : MonoBehaviour
{
    public Image life;
    public Transform stealth;
    public Transform blood;
    public Transform head;
    public Transform orc;
    public Transform theepori;
    public AudioClip sword;
    public AudioClip cry;

    public kingslayer()
    {
    }

    public virtual void Start ()
    {
    }

    public virtual void OnTriggerEnter ( Collider o  )
    {
        if (o.name.StartsWith("Achilles"))
        {
            // No damage is dealt while StatesCS.attacking is set or atackshipport.d is true. When
            // atackshipport.d is true, the contact spawns theepori and plays the sword sound
            // instead.
            if (!StatesCS.attacking && orc.GetComponent<Animation>().IsPlaying("attack") && !atackshipport.d)
            {
                // Blocking only skips the blood; the hit animation and the health loss still
                // apply.
                if (!stealth.GetComponent<Animation>().IsPlaying("block"))
                {
                    Instantiate(blood, head.transform.position, Quaternion.identity);
                }
                stealth.GetComponent<Animation>()["hit B1"].speed = 0.4f;
                stealth.GetComponent<Animation>().CrossFade("hit B1");
                stealth.GetComponent<Animation>().CrossFadeQueued("stand blink");
                life.fillAmount -= 0.05f;
                GetComponent<AudioSource>().PlayOneShot(cry);
                achiliesport.lifev -= 0.05f;
            }
            else if (atackshipport.d)
            {
                Instantiate(theepori, transform.position, Quaternion.identity);
                GetComponent<AudioSource>().PlayOneShot(sword);
            }
        }
    }

    public virtual void Main ()
    {
    }
}
