/*
 * Drives the player's desert melee input. onClick plays one of three random attacks, onehit plays
 * a faster cross attack behind a refilling cooldown, dagger throws from a limited dno supply, and
 * cutthroat runs a finishing clip only while the static stab flag is true. Each sets
 * StatesCS.attacking to block the others, and Update clears it and disables weapon1's collider
 * once none of the listed clips is playing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class attackdesert : MonoBehaviour 
{
	public Transform achilles;
	public int rand;
	public AudioClip s1;
	public AudioClip s2;
	public AudioClip daggersound;
	public Transform trail;
	public Transform weapon1;
	public Transform weapon2;
	public Transform dg;
	public Transform achilis;
	public Text dnot;
	public Image dnoi;
	[System.NonSerialized]
	public static bool stab=false;
	public int dno=4;
	public float onehitimagefillvalue=1.000000f;
	public Image onehitimage;
	
	
	public void onehit()
	{
		if(((StatesCS.attacking==false)&&(onehitimagefillvalue>=1)))
			{
				GetComponent<AudioSource>().PlayOneShot(s2);
				onehitimagefillvalue=0;
				StatesCS.attacking=true;
				weapon1.GetComponent<Collider>().enabled=true;
				// Playback at 1.5 times normal speed shortens the strike, so the attacking lock
				// lifts sooner.
				achilles.GetComponent<Animation>()["attackcross00"].speed=1.500000f;
				achilles.gameObject.GetComponent<Animation>().CrossFade("attackcross00");
				achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle03");
			}
	}
	
		

	public void cutthroat()
	{
		if(((StatesCS.attacking==false)&&(attackdesert.stab==true))){
			StatesCS.attacking=true;
			weapon1.GetComponent<Collider>().enabled=true;
			weapon2.GetComponent<Collider>().enabled=true;
			achilles.gameObject.GetComponent<Animation>().CrossFade("attack_cutThroat");		
		}
	}

	public IEnumerator throwdg()
	{
		// Delays the spawn by 0.6 seconds into the throw clip, then creates dg at weapon2, facing
		// the way achilles faces.
		yield return new WaitForSeconds(0.600000f);
		GetComponent<AudioSource>().PlayOneShot(daggersound);
		Instantiate(dg, weapon2.position, achilles.transform.rotation);
	}

	public void dagger()
	{
		if(((StatesCS.attacking==false)&&(dno>0))){
			dno-=1;
			// At zero daggers the dnoi icon turns fully transparent, and dnot always shows the
			// count left.
			if((dno==0))
			{
					Color dnoicolor=dnoi.color;
					dnoicolor.a=0	;
					dnoi.color=dnoicolor;
			}
			dnot.text=(string.Empty+dno);
			StatesCS.attacking=true;
			achilles.GetComponent<Animation>()["attack03"].speed=2;
			achilles.gameObject.GetComponent<Animation>().CrossFade("attack03");
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle03");
			StartCoroutine(throwdg());
		}
	}
	


	public void onClick()
	{
		// Range(30, 60) yields 30 to 59, giving attack04, attack05 and attack06 one chance in
		// three each; for example, 55 plays attack06. The value is drawn even when the click is
		// ignored.
		rand=UnityEngine.Random.Range(30, 60);
		if((StatesCS.attacking==false))
		{
			StatesCS.attacking=true;
			weapon1.GetComponent<Collider>().enabled=true;
			if((rand<40))
			{
				achilles.gameObject.GetComponent<Animation>().CrossFade("attack04");
			}else{
				if((rand<50))
				{
					achilles.gameObject.GetComponent<Animation>().CrossFade("attack05");
				}else{
					if((rand<60))
					{
						achilles.gameObject.GetComponent<Animation>().CrossFade("attack06");
					}
				}
			}
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle03");
			GetComponent<AudioSource>().PlayOneShot(s1);
		}
	}
	
	public void Update()
	{
		if(
			(StatesCS.attacking==true)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack_cutThroat")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attackcross00")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack03")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack04")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack05")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack06")==false)
		)
		{
				StatesCS.attacking=false;
				weapon1.GetComponent<Collider>().enabled=false;
		}
		
		#region onehit cooldown	
		if ((onehitimagefillvalue<1)) 
		{
			onehitimagefillvalue+=0.003000f;
			onehitimage.fillAmount=onehitimagefillvalue;
		}
		#endregion	
	}
}
