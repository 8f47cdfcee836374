/*
 * Damages the player when this trigger meets the collider named "Bip01 Pelvis" while spartan plays
 * attack 3, 4 or 6 and StatesCS.attacking is false. It spawns blood, plays sounds, makes stealth
 * play gethit, and lowers both the life image and startassassin.lifev by 0.03.
 */
using UnityEngine;

[System.Serializable]
public class exesword : MonoBehaviour
{
	public Transform stealth;
	public Transform bloodp;
	public Transform theepori;
	public Transform theeporipoint;
	
	public Transform spartan;
	
	public UnityEngine.UI.Image life;
	
	public Transform blood;
	
	public AudioClip cry;
	public AudioClip blow;
	public AudioClip sword;
	
	public void OnTriggerEnter ( Collider o  ){
		if(o.name == "Bip01 Pelvis"){
			if(((( spartan.GetComponent<Animation>().IsPlaying("attack 3") || spartan.GetComponent<Animation>().IsPlaying("attack 4")) || spartan.GetComponent<Animation>().IsPlaying("attack 6")))		){
				if(!StatesCS.attacking){
					Transform a = Instantiate(blood,bloodp.position,Quaternion.identity);
					a.parent = bloodp;
					GetComponent<AudioSource>().PlayOneShot(blow);
					GetComponent<AudioSource>().PlayOneShot(cry);
					stealth.GetComponent<Animation>().CrossFade("gethit");
					life.fillAmount = life.fillAmount - 0.03f;
					startassassin.lifev -= 0.03f;
					// The negated test counts a lifev of exactly 0, or NaN, as dead.
					if(!(startassassin.lifev > 0)){
						startassassin.playerdead = true;
					}
				}
			}
		}
	}
	public void OnTriggerExit (Collider o){
	}
}
