/*
 * Controls an enemy that chases achilles, fights when the "sword" collider hits it, and dies after
 * enough damage. Life starts at 15 and is shown as lifecv's y scale, life/15. The enemy starts
 * following either when struck or once activator is null. While following, it walks toward
 * achilles every Update and stops to attack inside the "stop" trigger. Each death adds one to
 * startassassin.ono, and once startassassin.playerdead is true the enemy stops following and plays
 * "victory".
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class killassassin : MonoBehaviour
{
	/// <summary>
	/// Forward speed in units per second: 0 while attacking in range, 5 while moving.
	/// </summary>
	public int speed;
	public float life;
	public Transform achilles;
	public Transform stealth;
	public Transform blood;
	/// <summary>
	/// Holds the most recent hit-blood instance, parented to this enemy.
	/// </summary>
	public Transform a;
	public Transform lifecv;
	public Transform activator;
	/// <summary>
	/// True while the enemy turns toward and moves at achilles each frame.
	/// </summary>
	public bool follow;
	/// <summary>
	/// Set on the killing blow; it blocks further damage, chasing and the stop-zone reactions.
	/// </summary>
	public bool dead;
	/// <summary>
	/// Lets the activator check in Update start the chase only once.
	/// </summary>
	public bool followonce;
	/// <summary>
	/// Guards the victory reaction so it runs a single time.
	/// </summary>
	public bool once;
	public AudioClip cry;
	public AudioClip cutflesh;
	public AudioClip sword;
	public Transform theepori;
	public Transform theeporipoint;

	public void Start()
	{
		followonce = true;
		follow = false;
		dead = false;
		life = 15;
		speed = 5;
	}

	/// <summary>
	/// Returns IEnumerator, so Unity runs it as a coroutine, which lets the "attack3" branch wait
	/// 0.3 s.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider o)
	{
		if (o.name == "stop")
		{
			// Inside the "stop" zone, the enemy faces achilles, attacks and halts.
			if (follow && !dead)
			{
				transform.LookAt(achilles);
				transform.GetComponent<Animation>().CrossFade("attack");
				speed = 0;
			}
		}
		if (o.name == "sword")
		{
			if (!dead)
			{
				// Any sword contact sets follow, even when stealth is not attacking.
				follow = true;
				if (stealth.GetComponent<Animation>().IsPlaying("attack2"))
				{
					// Range(0, 10) on ints returns 0..9, so values 0..6 give a 70% chance of a
					// landed hit. Otherwise the "resist" branch plays and theepori is spawned at
					// theeporipoint.
					if (UnityEngine.Random.Range(0, 10) < 7)
					{
						GetComponent<AudioSource>().PlayOneShot(cutflesh);
						transform.GetComponent<Animation>().CrossFade("gethit");
						a = Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);
						a.parent = transform;
						life = life - 1;
						var scale = lifecv.transform.localScale;
						// Life is a float, so the bar shrinks smoothly. For example, going from 15
						// to 14 makes it 14/15, about 0.93.
						scale.y = life / 15;
						lifecv.transform.localScale = scale;
						// Starting from 15, this takes 15 landed "attack2" hits or 8 "attackbig"
						// hits.
						if (life <= 0)
						{
							scale.y = 0;
							lifecv.transform.localScale = scale;
							dead = true;
							Instantiate(blood, transform.position, Quaternion.identity);
							startassassin.ono++;
							transform.GetComponent<Animation>().CrossFade("diehard");
							// Disabling both colliders stops further triggers. The object is
							// removed 3 s later, which gives "diehard" that long to play.
							transform.GetComponent<CapsuleCollider>().enabled = false;
							transform.GetComponent<BoxCollider>().enabled = false;
							Destroy(transform.gameObject, 3);
						}
						else
						{
							// The queued "attack" resumes once "gethit" finishes.
							transform.GetComponent<Animation>().CrossFadeQueued("attack");
						}
					}
					else
					{
						Instantiate(theepori, theeporipoint.transform.position, Quaternion.identity);
						GetComponent<AudioSource>().PlayOneShot(sword);
						transform.GetComponent<Animation>().CrossFade("resist");
						transform.GetComponent<Animation>().CrossFadeQueued("attack");
					}
				}
				else if (stealth.GetComponent<Animation>().IsPlaying("attack3"))
				{
					// "attack3" kills outright. dead and the empty bar are set before the 0.3 s
					// wait, so sword hits that arrive during the wait are ignored.
					GetComponent<AudioSource>().PlayOneShot(cry);
					var scale = lifecv.transform.localScale;
					scale.y = 0;
					lifecv.transform.localScale = scale;
					dead = true;
					yield return new WaitForSeconds(0.3f);
					Instantiate(blood, transform.position, Quaternion.identity);
					transform.GetComponent<Animation>().CrossFade("diehard");
					transform.GetComponent<CapsuleCollider>().enabled = false;
					transform.GetComponent<BoxCollider>().enabled = false;
					startassassin.ono++;
					Destroy(transform.gameObject, 3);
				}
				else if (stealth.GetComponent<Animation>().IsPlaying("attackbig"))
				{
					// The cry plays 70% of the time, but the 2 points of damage always land.
					if (UnityEngine.Random.Range(0, 10) < 7)
					{
						GetComponent<AudioSource>().PlayOneShot(cry);
					}
					GetComponent<AudioSource>().PlayOneShot(cutflesh);
					transform.GetComponent<Animation>().CrossFade("gethit");
					a = Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), Quaternion.identity);
					a.parent = transform;
					life = life - 2;
					var scale = lifecv.transform.localScale;
					scale.y = life / 15;
					lifecv.transform.localScale = scale;
					if (life <= 0)
					{
						scale.y = 0;
						lifecv.transform.localScale = scale;
						dead = true;
						Instantiate(blood, transform.position, Quaternion.identity);
						transform.GetComponent<Animation>().CrossFade("diehard");
						transform.GetComponent<CapsuleCollider>().enabled = false;
						transform.GetComponent<BoxCollider>().enabled = false;
						startassassin.ono++;
						Destroy(transform.gameObject, 3);
					}
					else
					{
						transform.GetComponent<Animation>().CrossFadeQueued("attack");
					}
				}
			}

		}
	}

	public void OnTriggerExit(Collider o)
	{

		// Leaving the stop zone resumes "charge" at speed 5, but only while still following and
		// alive.
		if (o.name == "stop")
		{
			if (follow && !dead)
			{
				transform.GetComponent<Animation>().CrossFade("charge");
				speed = 5;
			}
		}

	}

	public void Update()
	{
		if (!once)
		{
			// When startassassin.playerdead turns true, this stops the chase and plays "victory".
			// The hey coroutine switches to "idlebattle" 2 s later.
			if (startassassin.playerdead)
			{
				once = true;
				follow = false;
				transform.GetComponent<Animation>().CrossFade("victory");
				StartCoroutine(hey());
			}
		}
		if (follow && !dead)
		{
			// Each frame the enemy faces achilles and moves forward by speed times deltaTime. For
			// example, 5 × 0.02 s = 0.1 units.
			transform.LookAt(achilles);
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		// Unity's == null is also true for a destroyed object, so destroying activator, or never
		// assigning it, starts the run. followonce limits this to one start.
		if (followonce && !follow && activator == null)
		{
			transform.GetComponent<Animation>().CrossFade("run");
			speed = 5;
			followonce = false;
			follow = true;
		}
	}

	public IEnumerator hey()
	{
		yield return new WaitForSeconds(2);
		transform.GetComponent<Animation>().CrossFade("idlebattle");
	}

	public void Main()
	{
	}
}
