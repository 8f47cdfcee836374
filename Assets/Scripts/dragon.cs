/*
 * A flying enemy that, while follow is set, turns toward achilles and moves at speed each frame.
 * It stops to attack on entering "dstop" and loses 4 life per elvenarrow hit. Update starts the
 * chase once, at speed 10, as soon as rotate.go is false. Entering dstop sets speed to 0 and
 * schedules back() three seconds later, which sends the dragon toward par and sets rotate.go. Once
 * startjungle.playerdead is set, the chase stops, and death sets startjungle.alldown.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class dragon : MonoBehaviour
{

	public int speed;
	public int life;
	public Transform lion;
	public Transform lionbig;
	public Transform achilles;
	public Transform stealth;
	public Transform blood;
	public Transform bode;
	public Transform a;
	public bool follow;
	public bool dead;
	public bool followonce;
	public bool attack;
	public bool once;
	public AudioClip cry;
	public AudioClip cutflesh;
	public AudioClip hit;
	public Transform par;
	public Transform next;
	public Transform cube;

	void Start()
	{
		followonce=true;
		follow=false;
		attack=false;
		dead=false;
		life=16;
		speed=6;
	}

	IEnumerator f()
	{
		yield return new WaitForSeconds(3);
		back();
	}

	/// <summary>
	/// i grows by deltaTime/time each frame, so with time 5 the move from startPos to endPos takes
	/// about five seconds of frames.
	/// </summary>
	IEnumerator jumpObject(Transform  thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1.0f/time;
		while(i < 1.0f){
			i += Time.deltaTime * rate;
			
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			// Time.time is the interpolation factor and Slerp clamps it to 1, so after the first
			// second of play this sets the yaw to 90 degrees outright.
			transform.localRotation=Quaternion.Slerp(transform.localRotation,Quaternion.Euler(0,90,0),Time.time);
			yield return null;
		}
	}

	void back()
	{
		transform.LookAt(par);
		StartCoroutine(jumpObject(transform,transform.position,par.transform.position,5));
		rotate.go=true;
	}

	void OnTriggerEnter(Collider o)
	{

		if(o.name=="dstop" && !dead)
		{
		
			transform.LookAt(achilles);
			lion.transform.GetComponent<Animation>().CrossFade("fly attack");
			lion.transform.GetComponent<Animation>().CrossFadeQueued("fly");
			follow=true;
			StartCoroutine(f());
			speed=0;
		}

		if(o.name.StartsWith("elvenarrow") && !dead)
		{

			follow=true;
			Destroy(o.gameObject);
			GetComponent<AudioSource>().PlayOneShot(cutflesh);
			GetComponent<AudioSource>().PlayOneShot(cry);
			Instantiate(blood,o.transform.position,Quaternion.identity);
			lion.transform.GetComponent<Animation>().CrossFade("fly hit");
			lion.transform.GetComponent<Animation>().CrossFadeQueued("fly");
			// Life starts at 16, so the fourth arrow kills (16, 12, 8, 4, 0), and the 0.25 cut per
			// hit takes 1.0 off the bar's z scale in total.
			life-=4;
			Vector3 sc=cube.localScale;
			sc.z-=0.25f;
			cube.localScale=sc;
			if(life<=0)
			{
				dead=true;
				Instantiate(bode,o.transform.position,Quaternion.identity);
				startjungle.alldown=true;
				Destroy(lionbig.gameObject);
		
			}

		}
		
	}

	void OnTriggerExit(Collider o)
	{
	
		if(o.name=="dstop" && follow && !dead)
		{
			lion.transform.GetComponent<Animation>().CrossFade("fly");
			speed=6;
		}
		
	}
	void Update()
	{
		if(!once && startjungle.playerdead)
		{
			once=true;
			follow=false;
		}
		if(follow && !dead)
		{
		transform.LookAt(achilles);
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
		}

		if(followonce && !follow && !rotate.go)
		{
			lion.transform.GetComponent<Animation>().CrossFade("fly");
			speed=10;
			followonce=false;
			follow =true;
		}
	}
}
