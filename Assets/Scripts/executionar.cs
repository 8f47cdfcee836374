/*
 * Drives an enemy that stays idle until a trigger named "sword" touches it, then turns toward
 * achilles and walks at it each frame. Reaching a trigger named "stop" halts it and starts a
 * random attack combo, and leaving it makes the enemy walk again. Damage depends on which
 * animation stealth is playing, shrinks the lifecv bar, and at zero life marks the enemy dead and
 * sets startassassin.finish.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class executionar : MonoBehaviour
{
	public int speed;
	public float life;
	public Transform achilles;
	public Transform stealth;
	public Transform blood;
	public Transform a;
	public Transform lifecv;
	
	/// <summary>
	/// Static, so Start on any instance clears it for every instance, and one struck enemy starts
	/// the chase for all.
	/// </summary>
	[System.NonSerialized]
	public static bool follow;
	
	public bool dead;
	public bool hit;
	
	public AudioClip cry;
	public AudioClip cutflesh;
	public AudioClip sword;
	
	public Transform theepori;
	public Transform theeporipoint;
	
	public void  Start (){
		follow = false;
		dead = false;
		// Overrides any inspector value; Update moves at 3 units per second until a stop trigger
		// changes it.
		speed = 3;
	}
	public void  att (){
		// Passes when hit is false, or when neither "hit 1" nor "walk" is playing, so a new combo
		// does not cut into those clips while hit is set.
		if((!GetComponent<Animation>().IsPlaying("hit 1") && !GetComponent<Animation>().IsPlaying("walk")) || !(hit)){
			if(!(dead)){
				// Int Range excludes 120, so rg is 0 to 119 and each of the six 20-wide bands is a
				// 1-in-6 pick of one order of the same three clips; for example, rg 45 plays
				// attack 2, then 3, then 6.
				int rg = Random.Range(0,120);
				if(rg < 20){
					GetComponent<Animation>().CrossFade("attack 3");
					GetComponent<Animation>().CrossFadeQueued("attack 2");
					GetComponent<Animation>().CrossFadeQueued("attack 6");
				}else if(rg < 40){
					GetComponent<Animation>().CrossFade("attack 3");
					GetComponent<Animation>().CrossFadeQueued("attack 6");
					GetComponent<Animation>().CrossFadeQueued("attack 2");
				}else if(rg < 60){
					GetComponent<Animation>().CrossFade("attack 2");
					GetComponent<Animation>().CrossFadeQueued("attack 3");
					GetComponent<Animation>().CrossFadeQueued("attack 6");
				}else if(rg < 80){
					GetComponent<Animation>().CrossFade("attack 2");
					GetComponent<Animation>().CrossFadeQueued("attack 6");
					GetComponent<Animation>().CrossFadeQueued("attack 3");
				}else if(rg < 100){
					GetComponent<Animation>().CrossFade("attack 6");
					GetComponent<Animation>().CrossFadeQueued("attack 2");
					GetComponent<Animation>().CrossFadeQueued("attack 3");
				}else if(rg < 120){
					GetComponent<Animation>().CrossFade("attack 6");
					GetComponent<Animation>().CrossFadeQueued("attack 3");
					GetComponent<Animation>().CrossFadeQueued("attack 2");
				}
			}
		}
	}
	public void  att2 (){
		if(!hit){
			att();
		}
	}
	/// <summary>
	/// Unity runs this as a coroutine, so the one-second waits below delay the counterattack until
	/// the hit reaction has played.
	/// </summary>
	public IEnumerator OnTriggerEnter ( Collider o  ){
		if(o.name == "stop" && follow && !(dead)){
			transform.LookAt(achilles);
			hit = false;
			att();
			speed = 0;
		}
		if(((( o.name == "sword" && !(dead)))		)){
			follow = true;
			if(stealth.GetComponent<Animation>().IsPlaying("attack2")){
				// Both rolls draw 0 to 9: below 5 gives a 50% chance to take the hit, and below 7
				// gives a 70% chance of the cry.
				if(Random.Range(0,10) < 5 && !GetComponent<Animation>().IsPlaying("block")){
					if(Random.Range(0,10) < 7){
						GetComponent<AudioSource>().PlayOneShot(cry);
					}
					 
					GetComponent<AudioSource>().PlayOneShot(cutflesh);
					hit = true;
					GetComponent<Animation>().CrossFade("hit 1");
					a = Instantiate(blood,new Vector3(transform.position.x,transform.position.y + 1,transform.position.z),Quaternion.identity);
					a.parent = transform;
					life -= 1;
					Vector3 scale = lifecv.localScale;
					// The bar assumes a 100-point scale: life 40 gives a y scale of 0.4.
					scale.y = life/100;
					lifecv.localScale = scale;
					// At zero or below, the bar is pinned to 0 so it never goes negative; there is
					// no wait, and the att call that follows does nothing because dead is set.
					if(life <= 0){
						scale.y = 0;
						lifecv.localScale = scale;
						dead = true;
						Instantiate(blood,transform.position,Quaternion.identity);
						GetComponent<Animation>().CrossFade("death");
						startassassin.finish = true;
					}else{
						yield return new WaitForSeconds(1);
					}
					att();
				}else{
					a = Instantiate(theepori,theeporipoint.transform.position,Quaternion.identity);
					a.parent = theeporipoint;
					GetComponent<AudioSource>().PlayOneShot(sword);
					GetComponent<Animation>().CrossFade("block");
					att();
				}
			}else if(stealth.GetComponent<Animation>().IsPlaying("attack3")){
				GetComponent<AudioSource>().PlayOneShot(cry);
				GetComponent<AudioSource>().PlayOneShot(cutflesh);
				GetComponent<Animation>().CrossFade("hit 1");
				a = Instantiate(blood,new Vector3(transform.position.x,transform.position.y + 1,transform.position.z),Quaternion.identity);
				a.parent = transform;
				// attack3 always lands for 5 points; attackbig lands for 2 and attack2 for 1.
				life -= 5;
				hit = true;
				Vector3 scale = lifecv.localScale;
				scale.y = life/100;
				lifecv.localScale = scale;
				if(life <= 0){
					scale.y = 0;
					lifecv.localScale = scale;
					dead = true;
					Instantiate(blood,transform.position,Quaternion.identity);
					startassassin.finish = true;
					GetComponent<Animation>().CrossFade("death");
					Destroy(transform.gameObject,3);
				}else{
					yield return new WaitForSeconds(1);
				}
				att();
			}else if(stealth.GetComponent<Animation>().IsPlaying("attackbig")){
				if(Random.Range(0,10) < 7){
					GetComponent<AudioSource>().PlayOneShot(cry);
				}
				 
				GetComponent<AudioSource>().PlayOneShot(cutflesh);
				GetComponent<Animation>().CrossFade("hit 1");
				hit = true;
				a = Instantiate(blood,new Vector3(transform.position.x,transform.position.y + 1,transform.position.z),Quaternion.identity);
				a.parent = transform;
				life -= 2;
				Vector3 scale = lifecv.localScale;
				scale.y = life/100;
				lifecv.localScale = scale;
				if(life <= 0){
					scale.y = 0;
					lifecv.localScale = scale;
					dead = true;
					Instantiate(blood,transform.position,Quaternion.identity);
					GetComponent<Animation>().CrossFade("death");
					startassassin.finish = true;
					Destroy(transform.gameObject,3);
				}else{
					yield return new WaitForSeconds(1);
				}
				att();
			}
		}
	}
	public void OnTriggerExit (Collider o){
		// Leaving the stop zone mid-chase resumes walking at speed 5; hit is set so att holds off
		// while walk plays.
		if(o.name == "stop" && follow && !(dead)){
			hit = true;
			GetComponent<Animation>().CrossFade("walk");
			speed = 5;
		}
	}
	public void  Update (){
		if(follow && !(dead)){
			// LookAt runs first so that Translate's local forward points at achilles.
			transform.LookAt(achilles);
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}
}
