/*
 * Drives an enemy that chases Achilles once activator is destroyed or it is struck by "sword 1",
 * and stops to attack while Achilles is inside its trigger. Strikes count only while stealth plays
 * an attack clip: "attack 1" to "attack 3" take 1 life and "attack 4" or "attack 5" take 3, out of
 * 20. The lifecv bar's y scale follows life/20. At zero the enemy dies, lowers startport.orcno and
 * is removed after three seconds. When startport.playerdead turns true it stops chasing and idles.
 */
using UnityEngine;
using System.Collections;

public class orcsword : MonoBehaviour {
	
	public int speed;
	public float life;
	public Transform achilles;
	public Transform body;
	public Transform stealth;
	public Transform blood;
	public Transform a;
	public Transform lifecv;
	public Transform activator;
	public bool follow;
	public bool dead;
	public bool followonce;
	public bool once;
	public AudioClip cry;
	public AudioClip cutflesh;
	public AudioClip sword;
	
	void Start () {
		
		followonce = true;
		follow = false;
		dead = false;
		// Starting life must match the 20 used as the bar divisor, so a full bar has y scale 1.
		life=20;
		speed = 5;
	}
	
	void OnTriggerEnter (Collider o){
		
		if (o.name == "Achilles" && follow && !dead)
		{
			transform.LookAt(achilles);
			transform.GetComponent<Animation>().CrossFade("attack");
			// Speed 0 keeps Update turning toward Achilles without moving while "attack" plays;
			// OnTriggerExit restores 5.
			speed = 0;
		}
		
		if (o.name == "sword 1" && !dead)
		{
			
			// Any sword contact starts the chase, even one that deals no damage below.
			follow = true;
			
			if (stealth.GetComponent<Animation>().IsPlaying("attack 1") || stealth.GetComponent<Animation>().IsPlaying("attack 3")||
			    stealth.GetComponent<Animation>().IsPlaying("attack 2"))
			{
				// The cry plays on about 70% of hits, for values 0 to 6 of 0 to 9, while the cut
				// sound plays on every hit.
				if(Random.Range(0,10)<7)
				GetComponent<AudioSource>().PlayOneShot(cry);
				GetComponent<AudioSource>().PlayOneShot(cutflesh);
				
				transform.GetComponent<Animation>().CrossFade("beaten");
				
				a = Instantiate (blood,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
				
				// Parenting the blood to body makes it move with the enemy.
				a.parent= body.transform;
				
				life -= 1;
				Vector3 localScale = lifecv.transform.localScale;
				// For example, life 17 gives a y scale of 0.85.
				localScale.y = life/20;
				lifecv.transform.localScale = localScale;
				if(life<=0)
				{
					// Clamping to 0 stops a negative scale when a heavy hit overshoots, as in 2 -
					// 3 = -1.
					localScale.y = 0;
					lifecv.transform.localScale = localScale;
					
					dead=true;
					Instantiate (blood,transform.position,Quaternion.identity);
					startport.orcno--;
					transform.transform.GetComponent<Animation>().CrossFade("die");
					
					// The delay lets the "die" clip play before removal.
					Destroy(transform.transform.gameObject, 3);
					
				}else{
					// Queuing "attack" resumes fighting after "beaten" finishes.
					transform.transform.GetComponent<Animation>().CrossFadeQueued("attack");

				}
				
			}else if(stealth.GetComponent<Animation>().IsPlaying("attack 4") || stealth.GetComponent<Animation>().IsPlaying("attack 5"))
			{
				if(Random.Range(0,10)<7)
				GetComponent<AudioSource>().PlayOneShot(cry);
				GetComponent<AudioSource>().PlayOneShot(cutflesh);
				
				transform.GetComponent<Animation>().CrossFade("beaten");
				
				a = Instantiate (blood,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
				
				a.parent= body.transform;
				
				life -= 3;
				Vector3 localScale = lifecv.transform.localScale;
				localScale.y = life/20;
				lifecv.transform.localScale = localScale;
				if(life<=0)
				{
					localScale.y = 0;
					lifecv.transform.localScale = localScale;
					dead=true;
					Instantiate (blood,transform.position,Quaternion.identity);
					transform.transform.GetComponent<Animation>().CrossFade("die");
					startport.orcno--;
					Destroy(transform.transform.gameObject, 3);
					
				}else{
					transform.transform.GetComponent<Animation>().CrossFadeQueued("attack");

				}
			}
			
		}
		
	}
	
	void OnTriggerExit(Collider o)
	{
		if (o.name == "Achilles" && follow && !dead)
		{
			
			transform.transform.GetComponent<Animation>().CrossFade("move");
			speed = 5;
		}
	}
	
	void Update () {
		
		// once lets this reaction to the player's death run a single time.
		if (!once && startport.playerdead)
		{
			once=true;
			follow=false;
			transform.transform.GetComponent<Animation>().CrossFade("idle");
			StartCoroutine(hey());
		}
		
		if (follow && !dead)
		{
			transform.LookAt(achilles);
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
		}
		// A destroyed activator compares equal to null, so the chase starts by itself once it is
		// gone; followonce makes this happen only once.
		if (followonce && !follow && activator == null)
		{
			transform.transform.GetComponent<Animation>().CrossFade("move");
			speed = 5;
			followonce = false;
			follow = true;
		}
		
	}
	/// <summary>
	/// Re-issues "idle" two seconds after the first crossfade.
	/// </summary>
	IEnumerator hey()
	{
		yield return new WaitForSeconds(2);
		transform.transform.GetComponent<Animation>().CrossFade("idle");
	}
}
