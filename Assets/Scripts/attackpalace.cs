/*
 * Drives the player's palace-level combat and wall-climbing input. Attack handlers take the shared
 * StatesCS.attacking lock and pick random attack clips. Update releases the lock once none of the
 * five attack clips is playing, and refills the onehit gauge. Direction handlers set lrot, rrot,
 * up and down along with a climb or edge clip. Update moves bigachilles only while the static
 * startpalace.climb is true, and calls the matching release handler when a position limit is
 * reached.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class attackpalace : MonoBehaviour
{
    public Transform achilles;
    public Transform bigachilles;
    public Transform cam;
    public int rand = 0;
    public AudioClip s1;
    public AudioClip s2;
    /// <summary>
    /// Cooldown for onehit, from 0 to 1. It is reset to 0 on use and refilled by 0.003 per frame in
    /// Update.
    /// </summary>
    public float onehitimagefillvalue = 1;
    public Image onehitimage;

    /// <summary>
    /// Static, so the defence state is readable through the type rather than an instance.
    /// </summary>
    public static bool defence=false;

    public bool lrot;
    public bool up;
    public bool down;
    public bool rrot;
	
	public virtual  void defencedown (){
		defence= true;
		achilles.gameObject.GetComponent<Animation>().Play ("dodgedown");
	}
	
	public virtual  void defenceup (){
		defence= false;
		achilles.gameObject.GetComponent<Animation>().CrossFade ("dodgeup");
	}
	
	/// <summary>
	/// Heavy attack gated by the cooldown. An r of 0–4 plays attack 4, and then a d below 11 out of
	/// 0–99 starts slow motion, an 11 in 100 chance. An r of 5–9 plays attack 5 at 0.7 speed. s1
	/// plays at once and s2 plays 0.6 s later through sound.
	/// </summary>
	public virtual  void onehit (){
		if (StatesCS.attacking==false && onehitimagefillvalue >= 1 ) {
			onehitimagefillvalue = 0;
			StatesCS.attacking = true;
			
			int r = UnityEngine.Random.Range(0,10);
			
			if ( r < 5){
				achilles.gameObject.GetComponent<Animation>().CrossFade ("attack 4");
				
				
				int d = UnityEngine.Random.Range(0, 100);
				if (d < 11) {
					StartCoroutine(slow());
					
				}
				
				
				
			}
			
			else {
				achilles.GetComponent<Animation>()["attack 5"].speed = (0.7f);
				achilles.gameObject.GetComponent<Animation>().CrossFade ("attack 5");
				
			}

			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued ("stand blink");

			
			
			GetComponent<AudioSource>().PlayOneShot(s1);
			StartCoroutine(sound());
			
		
		}
		
	}
	
	
	
	public virtual  IEnumerator sound (){
		
		yield return new WaitForSeconds(0.6f);
		GetComponent<AudioSource>().PlayOneShot(s2);
		
	}
	
	/// <summary>
	/// Slows the game to a fifth of normal speed and plays killanim on cam at double speed.
	/// WaitForSeconds counts scaled time, so the 1 s wait lasts about 5 real seconds before normal
	/// speed returns.
	/// </summary>
	public virtual  IEnumerator slow (){
		
		Time.timeScale=0.2f;
		cam.gameObject.GetComponent<Animation>()["killanim"].speed = (2);
		
		cam.gameObject.GetComponent<Animation>().Play ("killanim");
		
		yield return new WaitForSeconds(1);
		
		
		
		
		Time.timeScale=1;
	}
	
	public virtual  void  topdown (){
		
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("climb");
		
		up= true;
	}
	
	
	public virtual  void  topup (){
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge idle");
		
		up= false;
	}
	
	
	
	
	public virtual  void  bottomup (){
		
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge idle");
		
		down= false;
	}
	
	public virtual  void  bottomdown (){
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("climb");
		
		down= true;
	}
	
	public virtual  void  leftdown (){
		
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge move left");
		
		lrot= true;
	}
	
	public virtual  void  leftup (){
		
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge idle");
		
		lrot = false;
	}
	
	
	public virtual  void  rightdown (){
		
		
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge move right");
		
		rrot = true;
	}
	
	public virtual  void  rightup (){
		achilles.gameObject.GetComponent<Animation>().CrossFade ("edge idle");
		rrot = false;
	}
	
	
	
	public virtual  IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		float i= 0;
		float rate= 1f/time;
		
		while (i < 1f) {
			i += Time.deltaTime*rate;
			thisTransform.position  = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	/// <summary>
	/// Light attack. r in 0–14 picks one of three clips with equal chance, five values each, so the
	/// last branch is always taken when reached.
	/// </summary>
	public virtual  void  onClick (){
		if (StatesCS.attacking==false ) {
			
			
			StatesCS.attacking = true;
			
			
			
			
			
			int r = UnityEngine.Random.Range(0,15);
			
			if ( r < 5){
				achilles.gameObject.GetComponent<Animation>().CrossFade ("attack 1");
			}
			
				
			else if ( r < 10){
				achilles.gameObject.GetComponent<Animation>().CrossFade ("attack 3");
			}
			
			else if ( r < 15){
				achilles.gameObject.GetComponent<Animation>().CrossFade ("attack 2");
			}
			

			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued ("stand blink");

			
			Debug.Log ("click");
			
			
			GetComponent<AudioSource>().PlayOneShot(s1);

			
			
			
		}
		
		
		
		
	}
	
	
	public virtual  void Start (){
		
		lrot=false;
		rrot=false;
		
		up= false;
		down=false;
		
		
	}
	
	public virtual  void Update (){
		// The direction flags can be set at any time, but they move bigachilles only while
		// climbing is active.
		if (startpalace.climb) {
			if (lrot) {
				// Left movement continues only while x is below -48. Otherwise leftup clears the
				// flag and returns to edge idle.
				if (bigachilles.transform.position.x < -48) {
					bigachilles.transform.Translate (-0.7f * Time.deltaTime * Vector3.right);
				}
				
				else {
					leftup ();
				}
			}
			
			if (up) {
				bigachilles.transform.Translate (1 * Time.deltaTime * Vector3.up);
				
			}
			
			// Moves down while y is above 0, then bottomup clears the flag.
			if (down) {
				if (bigachilles.transform.position.y > 0) {
					bigachilles.transform.Translate (-1 * Time.deltaTime * Vector3.up);
				}
				
				else {
					bottomup ();
				}
				
			}
			
			if (rrot) {
				// Right movement continues only while x is above -59, then rightup stops it.
				if (bigachilles.transform.position.x > -59) {
					bigachilles.transform.Translate (0.7f * Time.deltaTime * Vector3.right);
				}
				
				else {
					rightup ();
				}
			}
		}
		
		
		// The lock is held while any of the five attack clips plays.
		if (StatesCS.attacking == true && achilles.GetComponent<Animation>().IsPlaying("attack 4") == false && achilles.GetComponent<Animation>().IsPlaying("attack 5") == false && achilles.GetComponent<Animation>().IsPlaying("attack 1") == false && achilles.GetComponent<Animation>().IsPlaying("attack 3") == false && achilles.GetComponent<Animation>().IsPlaying("attack 2") == false ) {
			StatesCS.attacking = false;
			
			
		}
		
		// Refills the heavy-attack gauge, taking about 334 frames from empty.
		if (onehitimagefillvalue < 1) {
			onehitimagefillvalue += .003f;
			onehitimage.fillAmount = onehitimagefillvalue;
		}
		
	}
	
	public virtual  void Main (){
	}
}
