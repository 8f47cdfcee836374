/*
 * Handles the player's melee input on the ship. onClick plays a normal attack, onehit plays a
 * stronger one gated by a refilling cooldown, and defendd and defendu raise and lower a block. The
 * attack methods set the shared StatesCS.attacking flag so no second attack starts, and Update
 * clears it once none of the four attack clips is playing; the block only sets the static d.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class atackshipport : MonoBehaviour 
{
	public Transform achilles;
	public int rand;
	public AudioClip s1;
	[System.NonSerialized]
	public static bool d=false;
	public float onehitimagefillvalue=1.000000f;
	public Image onehitimage;
	
	
	public void onehit()
	{
		if(((StatesCS.attacking==false)&&(onehitimagefillvalue>=1)))
			{
				onehitimagefillvalue=0;
				StatesCS.attacking=true;
				// Range(0, 10) yields integers 0 to 9, so each clip has a 5 in 10 chance.
				if((UnityEngine.Random.Range(0, 10)<5))
				{
					achilles.gameObject.GetComponent<Animation>().CrossFade("attack 4");
				}else{
					achilles.gameObject.GetComponent<Animation>().CrossFade("attack 5");
				}
				achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("stand blink");
				GetComponent<AudioSource>().PlayOneShot(s1);


			
			}
	}


	public void defendd()
	{
		d=true;
		achilles.gameObject.GetComponent<Animation>().CrossFade("block");
	}
	
	public void defendu()
	{
		d=false;
		achilles.gameObject.GetComponent<Animation>().CrossFade("blockup");	
		achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("stand blink");
	}	

		
	public void onClick()
	{
		if((StatesCS.attacking==false))
		{
			StatesCS.attacking=true;
			if((UnityEngine.Random.Range(0, 10)<5))
			{
				achilles.gameObject.GetComponent<Animation>().CrossFade("attack 1");
			}else{
				achilles.gameObject.GetComponent<Animation>().CrossFade("attack 3");
			}
			achilles.gameObject.GetComponent<Animation>().CrossFadeQueued("stand blink");
			GetComponent<AudioSource>().PlayOneShot(s1);
			
		}
		
		
	}
	
	public void Start()
	{
		d=false;
	}
	
	
	
	public void Update()
	{

		if(
			(StatesCS.attacking==true)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack 4")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack 5")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack 1")==false)
			&&(achilles.GetComponent<Animation>().IsPlaying("attack 3")==false)
			
		)
		{
			StatesCS.attacking=false;
		}
		#region onehit cooldown	
		if ((onehitimagefillvalue<1)) 
		{
			// Per-frame step: refilling from 0 takes about 334 frames, and the bar stays full at 1
			// until onehit spends it.
			onehitimagefillvalue+=0.003000f;
			onehitimage.fillAmount=onehitimagefillvalue;
		}
		#endregion				
	}
}
