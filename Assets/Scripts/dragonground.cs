/*
 * A grounded dragon with 50 life that repeats an animation cycle every five seconds and takes
 * damage from elvenarrow and tball hits. Start waits two seconds, then begins fire1, which
 * reschedules itself through fire2 until the dragon dies or startjungle.playerdead is set. Hits
 * are ignored while "theethuppi" is playing. At zero life it activates touch, disables its
 * collider, sets stealthjungle.camback and destroys itself five seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class dragonground : MonoBehaviour
{

	public float life;
	public Transform dragon;
	public Transform cube;
	public AudioClip cry;
	public AudioClip hit;
	public AudioClip cutflesh;
	public AudioClip fire;
	public Transform blood;
	public Transform touch;
	public bool dead;

	IEnumerator Start()
	{
		life=50;
		dead=false;
		yield return new WaitForSeconds(2f);
		dragon.transform.GetComponent<Animation>().CrossFade("idlefire",2f);
		dragon.transform.GetComponent<Animation>().CrossFadeQueued("stand");
		StartCoroutine(fire1());

	}

	IEnumerator fire1()
	{

		yield return new WaitForSeconds(5);
		if(!dead && !startjungle.playerdead)
		{

			dragon.transform.GetComponent<Animation>().CrossFade("theethuppi");
			dragon.transform.GetComponent<Animation>().CrossFadeQueued("stand");
			fire2();
		}
	}

	void fire2()
	{
		StartCoroutine(fire1());
	}

	void OnTriggerEnter(Collider o)
	{

		if(o.name.StartsWith("elvenarrow") && !dragon.transform.GetComponent<Animation>().IsPlaying("theethuppi"))
		{

			Destroy(o.gameObject);
			GetComponent<AudioSource>().PlayOneShot(cutflesh);
			GetComponent<AudioSource>().PlayOneShot(cry);
			Instantiate(blood,o.transform.position,Quaternion.identity);
			dragon.transform.GetComponent<Animation>()["hit1"].speed=0.2f;
			dragon.transform.GetComponent<Animation>()["hit2"].speed=0.2f;
			// Range(0,10) yields 0 to 9, so values 0 to 4 pick hit1 and the rest pick hit2, an
			// even split.
			if(UnityEngine.Random.Range(0,10)<5)
				dragon.transform.GetComponent<Animation>().CrossFade("hit1");
			else
				dragon.transform.GetComponent<Animation>().CrossFade("hit2");
			dragon.transform.GetComponent<Animation>().CrossFadeQueued("stand");
			// At 2.5 per arrow, 50 life takes 20 arrows, and 20 cuts of 0.05 remove 1.0 from the
			// bar's z scale.
			life-=2.5f;
			Vector3 sc=cube.localScale;
			sc.z-=0.05f;
			cube.localScale=sc;
		
			if(life<=0)
			{

				touch.gameObject.active=true;
				dead=true;
				dragon.transform.GetComponent<Animation>().CrossFade("death");
				// Disabling the collider stops it reporting further hits during the five seconds
				// before the object is destroyed.
				GetComponent<BoxCollider>().enabled=false;
				stealthjungle.camback=true;
				Destroy(this.gameObject,5f);

			}

		}

		if(o.name.StartsWith("tball") && !dragon.transform.GetComponent<Animation>().IsPlaying("theethuppi"))
		{

			Destroy(o.gameObject);
			GetComponent<AudioSource>().PlayOneShot(hit);
			GetComponent<AudioSource>().PlayOneShot(cry);
			dragon.transform.GetComponent<Animation>()["hit1"].speed=0.2f;
			dragon.transform.GetComponent<Animation>()["hit2"].speed=0.2f;
			if(UnityEngine.Random.Range(0,10)<5)
				dragon.transform.GetComponent<Animation>().CrossFade("hit1");
			else
				dragon.transform.GetComponent<Animation>().CrossFade("hit2");
			dragon.transform.GetComponent<Animation>().CrossFadeQueued("stand");
			// A tball counts double an arrow: 10 hits empty 50 life, and 10 cuts of 0.1 also
			// remove 1.0 from the bar.
			life-=5;
			Vector3 sc=cube.localScale;
			sc.z-=0.1f;
			cube.localScale=sc;
		
			if(life<=0)
			{
				touch.gameObject.active=true;
				dead=true;
				dragon.transform.GetComponent<Animation>().CrossFade("death");
				GetComponent<BoxCollider>().enabled=false;
				stealthjungle.camback=true;
				Destroy(this.gameObject,5f);

			}

		}
	}
}
