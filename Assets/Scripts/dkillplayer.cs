/*
 * Handles the player's collisions. Objects named ob cost a tenth of life. Objects named move kill
 * at once. Objects named att kill unless the player is playing "attack 4", in which case the att
 * object is destroyed and blood spawns. On death dstart.pos becomes 2 immediately, and dstart.npos
 * becomes 2 one second later, which is why the handler is a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
public class dkillplayer : MonoBehaviour {
    public Transform assassin;
    public Transform g;
    public Transform blood;
    public Image life;
    public float lifev ;
    public AudioClip c;
    public AudioClip cc;
    public AudioClip hit;
    /// <summary>
    /// lifev starts at 1, in step with a full life bar. Both lose 0.1 per obstacle hit.
    /// </summary>
    public  dkillplayer (){
		
		lifev =1;
	}
    IEnumerator  OnTriggerEnter ( Collider o   ){
	
	if(o.transform.name.StartsWith("ob"))
	{
		GetComponent<AudioSource>().PlayOneShot (c);
		// Disabling the obstacle's collider keeps one obstacle from counting twice.
		o.transform.GetComponent<BoxCollider>().enabled=false;
	
		assassin.transform.GetComponent<Animation>().CrossFade("roll ready");
		g.transform.GetComponent<Animation>().Play("sjump");
		assassin.transform.GetComponent<Animation>().CrossFadeQueued("run");
		life.fillAmount = life.fillAmount - 0.1f;
		lifev = lifev - 0.1f;
				// Ten hits of 0.1 bring lifev to about 0. At that point the death sounds play and
				// the run ends.
				if (lifev<=0)
				 {
				GetComponent<AudioSource>().PlayOneShot (cc);
				GetComponent<AudioSource>().PlayOneShot (hit);
					assassin.transform.GetComponent<Animation>().CrossFade("death");
					dstart.pos=2;
					yield return new WaitForSeconds (1);
					dstart.npos = 2;
				}
		
	}
	if(o.transform.name.StartsWith("move"))
	{
			GetComponent<AudioSource>().PlayOneShot (hit);
			GetComponent<AudioSource>().PlayOneShot (cc);
	dstart.pos=2;
	o.transform.GetComponent<BoxCollider>().enabled=false;
	assassin.transform.GetComponent<Animation>().CrossFade("death");
	
	yield return new WaitForSeconds (1);
	dstart.npos = 2;
	
	
	}
	// The else below pairs with the inner attack check, so it runs only for att objects met during
	// "attack 4".
	if (o.transform.name.StartsWith("att"))
	if (!assassin.transform.GetComponent<Animation>().IsPlaying("attack 4"))
	{
		GetComponent<AudioSource>().PlayOneShot (cc);
		dstart.pos=2;
	o.transform.GetComponent<BoxCollider>().enabled=false;
	assassin.transform.GetComponent<Animation>().CrossFade("death");
	
	yield return new WaitForSeconds (1);
	dstart.npos = 2;
	
	}
	else
	{
	// Blood spawns where the att object was, then that object is removed.
	Instantiate(blood, o.transform.position, Quaternion.identity);
	Destroy(o.transform.gameObject);
	}
		
	}
	void  Start (){}
	void  Update (){}
	public void Main () {}
}
