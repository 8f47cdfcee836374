/*
 * Starts the water-level dagger throw on the stealth model and releases the shared
 * StatesCS.attacking lock afterwards. dagger takes the lock, plays attack03 at double speed with
 * idle03 queued, and starts throwdg. throwdg spawns dg at hand's position and rotation 0.6 s
 * later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class attackwater : MonoBehaviour
{
    public Transform achilles;
    public AudioClip s1;
    public Transform hand;
    public Transform dg;
    public Transform stealth;
	
	public virtual  IEnumerator throwdg (){
		yield return new WaitForSeconds(0.6f);
		
		
		
		Instantiate(dg,hand.position,hand.rotation);
		
	}
	
	public virtual  void dagger (){
		if (StatesCS.attacking==false) {
			StatesCS.attacking  = true;
			
			
			stealth.GetComponent<Animation>() ["attack03"].speed = (2);
			stealth.gameObject.GetComponent<Animation>().CrossFade ("attack03");
			
			stealth.gameObject.GetComponent<Animation>().CrossFadeQueued ("idle03");
			
			StartCoroutine(throwdg());
			
			
		}
		
		
	}
	
	
	
	public virtual  void Update (){
		
		
		
		// The lock stays held while any of the eight listed clips plays, not only attack03.
		if (StatesCS.attacking == true && stealth.GetComponent<Animation>().IsPlaying("attackstab00") == false && stealth.GetComponent<Animation>().IsPlaying("attack_cutThroat") == false && stealth.GetComponent<Animation>().IsPlaying("attackcross00") == false && stealth.GetComponent<Animation>().IsPlaying("attack03") == false && stealth.GetComponent<Animation>().IsPlaying("attack04") == false && stealth.GetComponent<Animation>().IsPlaying("attack05") == false && stealth.GetComponent<Animation>().IsPlaying("attack06") == false && stealth.GetComponent<Animation>().IsPlaying("attack07") == false ) {
			StatesCS.attacking = false;
		}
		
	}
	
	public virtual  void Main (){
	}
}
