/*
 * Drives the assassin's input. onClick and onehit play sword attacks and show the trail, and duck
 * spends one of dno charges on a slow-motion dodge with a camera swing. All three set
 * StatesCS.attacking, and Update clears it and hides the trail once none of the attack3, duck,
 * attack2 or attackbig clips is playing. onehit is further gated by a refilling cooldown bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class attackassassin : MonoBehaviour 
{
	public Transform achilles;
	public int rand;
	public AudioClip s1;

	public Transform weapon1;
	public Transform achilis;
	public GameObject trail;
		
	public Transform cam;
	public Transform camaxis;
	[System.NonSerialized]
	public static bool duckv=false;
	

	public int dno=4;
	public float onehitimagefillvalue=1.000000f;
	public Image onehitimage;
	public Text dnot;



	public void onehit()
	{
		if(((StatesCS.attacking==false)&&(onehitimagefillvalue>=1)))
			{
				#region
				trail.active=true;
				GetComponent<AudioSource>().PlayOneShot(s1);
				onehitimagefillvalue=0;
				StatesCS.attacking=true;
				weapon1.GetComponent<Collider>().enabled=true;
				achilles.gameObject.GetComponent<Animation>().CrossFade("attackbig");
				if((UnityEngine.Random.Range(0, 10)<5))
				{
					achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle2");
				}else{
					achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle3");
				}
				#endregion
			}
	}
	
	

	public IEnumerator duck2()
	{
		// WaitForSeconds runs on scaled time, so at the 0.3 time scale set by duck, this
		// 0.6-second wait lasts about 2 real seconds before normal speed returns.
		yield return new WaitForSeconds(0.600000f);
		Time.timeScale=1.000000f;
		GetComponent<AudioSource>().PlayOneShot(s1);
		yield return new WaitForSeconds(2);
		duckv=true;
	}	
	
	public void duck()
	{
		// Only the charges are checked, not StatesCS.attacking, so a duck can start during another
		// attack.
		if(
				(dno>0)
		)
		{
			dno-=1;
			dnot.text=(string.Empty+dno);
			StatesCS.attacking=true;
			camaxis.GetComponent<Animation>().Play("camround2");
			Time.timeScale=0.300000f;
			duckv=true;
			achilles.gameObject.GetComponent<Animation>().CrossFade("duck");
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("attack3");
			StartCoroutine(duck2());
		}
	}	

	
	public void onClick()
	{
		if((StatesCS.attacking==false))
		{	
			trail.active=true;
			StatesCS.attacking=true;
			achilles.gameObject.GetComponent<Animation>().CrossFade("attack2");
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("idle1");
			GetComponent<AudioSource>().PlayOneShot(s1);
		}
	}
	
	public void Update()
	{
		if(
			(StatesCS.attacking==true)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack3")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("duck")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack2")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attackbig")==false)
			
		)
		{
				StatesCS.attacking=false;
				trail.active=false;					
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
