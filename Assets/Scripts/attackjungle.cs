/*
 * Handles the player's jungle-level combat input: button handlers start dagger attacks, a thrown
 * ball, a two-press aimed throw, a defence pose and left or right turning, and Update applies the
 * turning, refills two cooldown gauges and releases the attack lock. Every attack checks and sets
 * the static StatesCS.attacking, which Update clears once no ATTACK DAGGER clip is playing, so
 * only one such attack starts at a time. The aimed throw keeps its state in shootarrow, otheranim
 * and t. Several paths cancel it by hiding pointer and two and showing one.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class attackjungle : MonoBehaviour
{
    public Transform achilles;
    public Transform ball;
    public Transform bigachilles;
    public Transform cam;
    public Transform cam1;
    public Transform hand;
    public Transform pointer;
    public Transform one;
    public Transform two;
    public int rand = 0;
    public AudioClip s1;
    public AudioClip s2;
    public AudioClip daggersound;
    public Transform dg;
    /// <summary>
    /// Cooldown for onehit, from 0 to 1. onehit runs only at 1 or more and resets it to 0, and
    /// Update refills it.
    /// </summary>
    public float onehitimagefillvalue = 1;
    /// <summary>
    /// The same kind of cooldown for throwball, shown on tbi.
    /// </summary>
    public float tbv = 1;
    public Image onehitimage;
    public Image tbi;

    /// <summary>
    /// Static, so the aim state is shared by every instance. It is true while the aimed throw is
    /// loaded and waiting for its second press.
    /// </summary>
    public static bool shootarrow;

    public bool lrot;
    public bool rrot;
    public bool otheranim=false;

    public static bool defence=false;

    /// <summary>
    /// Time.time when aiming began. The throw fires only on a press one second or more after this.
    /// </summary>
    public float t;

	
	public virtual  void onehit (){
		if (StatesCS.attacking==false && onehitimagefillvalue >= 1 ) {
			GetComponent<AudioSource>().PlayOneShot(s1);
			onehitimagefillvalue = 0;
			StatesCS.attacking = true;
			achilles.gameObject.GetComponent<Animation>().CrossFade ("ATTACK DAGGER_1");
			
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued ("IDDLE");
			
		}
		
	}

	/// <summary>
	/// Waits 0.5 s into ATTACK DAGGER_2, then creates ball 2.5 units above achilles, facing
	/// bigachilles's yaw.
	/// </summary>
	public virtual  IEnumerator tb (){
		yield return new WaitForSeconds(0.5f);
		GetComponent<AudioSource>().PlayOneShot(daggersound);
		Instantiate(ball,new Vector3(achilles.position.x,achilles.position.y + 2.5f,achilles.position.z),Quaternion.Euler(0,bigachilles.transform.eulerAngles.y,0));
		
	}
	
	
	public virtual  void  throwball (){
		if (StatesCS.attacking==false && tbv >= 1  ) {
			tbv = 0;
			StatesCS.attacking = true;
			achilles.gameObject.GetComponent<Animation>().CrossFade ("ATTACK DAGGER_2");
			
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued ("IDDLE");
			
			StartCoroutine(tb());
			
		}
	}
	
	/// <summary>
	/// Two-press aimed throw. The first press shows pointer and two, plays SHOOT AND LOAD at half
	/// speed and records t. Update releases the lock because that clip is not in its list. A second
	/// press 1 s or more later spawns dg at hand. An earlier press, or any press while attacking,
	/// cancels the aim: pressing at t=10 then at 10.4 cancels, and pressing again at 11.0 throws.
	/// </summary>
	public virtual  void  arrow (){
		if (StatesCS.attacking==false &&  shootarrow == false) {
			t = Time.time;
			
			pointer.gameObject.active= true;
			one.gameObject.active= false;
			two.gameObject.active= true;
			
			shootarrow  = true;
			otheranim = true;
			
			
			StatesCS.attacking  = true;
			
			achilles.GetComponent<Animation> ()["SHOOT AND LOAD"].speed = (0.5f);
			achilles.gameObject.GetComponent<Animation>().CrossFade ("SHOOT AND LOAD");
		}
		
		
		else if (StatesCS.attacking==false &&  shootarrow == true && Time.time - t >= 1f) {
			GetComponent<AudioSource>().PlayOneShot(daggersound);
			Instantiate(dg,hand.position,Quaternion.Euler(0,bigachilles.transform.eulerAngles.y,0));
			
			achilles.gameObject.GetComponent<Animation>().CrossFade ("IDDLE",2);
			
			shootarrow  = false;	
			
			pointer.gameObject.active= false;
			one.gameObject.active= true;
			
			otheranim = false;
			two.gameObject.active= false;
		}
		
		else {
			achilles.gameObject.GetComponent<Animation>().CrossFade ("IDDLE",2);
			
			shootarrow  = false;	
			
			pointer.gameObject.active= false;
			one.gameObject.active= true;
			
			two.gameObject.active= false;
		}
		
	}
	
	public virtual  void  defencedown (){
		defence= true;
		achilles.gameObject.GetComponent<Animation>().CrossFade ("PICK UP");
	}
	
	public virtual  void  defenceup (){
		defence= false;
		achilles.gameObject.GetComponent<Animation>().CrossFade ("UP");
	}
	
	public virtual  void  leftdown (){
		
		lrot = true;
	}
	
	public virtual  void  leftup (){
		
		lrot = false;
	}
	
	
	public virtual  void  rightdown (){
		
		rrot = true;
	}
	
	public virtual  void  rightup (){
		rrot = false;
	}
	
	
	/// <summary>
	/// Moves thisTransform from startPos to endPos, one step per frame, with i growing by
	/// deltaTime/time. With time 0.5 at 60 fps this takes about 30 frames, and Lerp clamps i, so
	/// the last step lands on endPos.
	/// </summary>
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
	/// Quick attack. It first cancels any aim, then takes the lock and plays ATTACK DAGGER_3 at
	/// 1.5x speed.
	/// </summary>
	public virtual  void  onClick (){
		if (StatesCS.attacking==false ) {
			otheranim=false;
			shootarrow  = false;	
			
			pointer.gameObject.active= false;
			one.gameObject.active= true;
			
			two.gameObject.active= false;
			
			
			StatesCS.attacking = true;
			
			
			achilles.GetComponent<Animation> ()["ATTACK DAGGER_3"].speed = (1.5f);
			achilles.gameObject.GetComponent<Animation>().CrossFade ("ATTACK DAGGER_3");
			
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued ("IDDLE");
			GetComponent<AudioSource>().PlayOneShot(s2);
		}
		
	}
	
	
	public virtual  void Start (){
		
		shootarrow  = false;	
		
		lrot = false;
		
		rrot=false;
		
	}
	
	public virtual  void Update (){
		// Turns bigachilles 30 degrees per second about the world Y axis while a turn button is
		// held. Holding both buttons cancels out.
		if (lrot) {
			bigachilles.transform.Rotate (0, -30 * Time.deltaTime, 0, Space.World);
		}
		
		if (rrot) {
			bigachilles.transform.Rotate (0, 30 * Time.deltaTime, 0, Space.World);
		}
		
		
		// Drops the aim once SHOOT AND LOAD has stopped while some other clip is playing.
		if (otheranim) {
			if (!achilles.GetComponent<Animation>().IsPlaying("SHOOT AND LOAD") && achilles.GetComponent<Animation>().isPlaying ) {
				shootarrow  = false;	
				
				pointer.gameObject.active= false;
				one.gameObject.active= true;
				
				two.gameObject.active= false;
				otheranim = false;
				
			}
		}
		
		// Releases the shared attack lock when none of the three dagger clips is playing.
		if (StatesCS.attacking == true && achilles.GetComponent<Animation>().IsPlaying("ATTACK DAGGER_1") == false && achilles.GetComponent<Animation>().IsPlaying("ATTACK DAGGER_2") == false && achilles.GetComponent<Animation>().IsPlaying("ATTACK DAGGER_3") == false ) {
			StatesCS.attacking = false;
		}
		
		// Adds 0.003 per frame, so an empty gauge refills in about 334 frames, roughly 5.6 s at 60
		// fps.
		if (onehitimagefillvalue < 1) {
			onehitimagefillvalue += .003f;
			onehitimage.fillAmount = onehitimagefillvalue;
		}
		
		if (tbv < 1) {
		
			tbv += .003f;
			tbi.fillAmount = tbv;
		}
		
		// A touch that begins on the left half of the screen cancels any aim, for example x below
		// 540 on a 1080-wide screen.
		if (Input.touchCount  >0) {
			Touch touch = Input.touches[0];
			if (touch.phase == TouchPhase.Began) {
				
					if (touch.position.x < (Screen.width / 2)) { 
					
						otheranim = false;
						
						shootarrow = false;	
						
					
						
						pointer.gameObject.active = false;
						one.gameObject.active = true;
						
						two.gameObject.active = false;
						
						
					}
				
			}
		}		
		
	}
	
	public virtual  void Main (){
	}
}
