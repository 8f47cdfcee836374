/*
 * Runs one desert level from intro cutscene to victory or defeat. Start resets the shared static
 * state and launches the kill cutscene; when it finishes it sets i, and the next touch hands
 * control to the player. Update then polls the static flags alldown, playerdead and lifev every
 * frame. alldown starts the cs victory cutscene, which records level progress. A lifev at or below
 * zero leads, one frame later, to the death sequence, and gf then shows the fallen panel.
 */
using UnityEngine;
using System.Collections;

public class startdesert : MonoBehaviour {

	public Transform map;
	public Transform can;
	public Transform achilies;
	public Transform touch;
	public GameObject gameover;
	public GameObject fallen;
	public GameObject victory;
	
	public Transform stealth;
	public Transform spartan;
	public Transform spartan1;
	public Transform spartan2;
	public Transform spartan3;
	public Transform v1;
	public Transform v2;
	public Transform stealth2;
	public Transform blood;
	
	public Transform g;
	public Transform g2;
	
	public Transform cam;
	public Transform caminside;
	public Transform clear;
	
	public Transform pinside;
	public Transform tinside;
	
	/// <summary>
	/// Static, so it is shared across instances and outlives scene loads; Start clears it for that
	/// reason.
	/// </summary>
	[System.NonSerializedAttribute]
	public static bool alldown;
	/// <summary>
	/// Set at the end of kill; while true, the next touch starts gameplay.
	/// </summary>
	public bool i;
	
	[System.NonSerializedAttribute]
	public static bool playerdead;
	/// <summary>
	/// Latch so the death sequence in Update runs only once per scene.
	/// </summary>
	public bool d;
	
	[System.NonSerializedAttribute]
	public static float lifev=1.0f;
	
	public AudioClip e;
	public AudioClip e1;
	public AudioClip e2;
	public AudioClip e3;
	public AudioClip dagger;
	public AudioClip man;


	
	/// <summary>
	/// Each frame adds deltaTime/time to i, so with time=4 the object covers the distance in about
	/// 4 seconds of scaled time. The last step can push i past 1, but Vector3.Lerp clamps it, so
	/// the object ends exactly at endPos.
	/// </summary>
	public IEnumerator jumpObject(Transform thisTransform,Vector3 startPos, Vector3 endPos, float time)
	{
		float i=0;
		float rate=1.0f/time;
		while(i < 1.0) {
			i +=Time.deltaTime*rate;
			thisTransform.position=Vector3.Lerp(startPos,endPos,i);
			yield return null;
		}
	}

	/// <summary>
	/// Victory cutscene: timed camera, door, kill and walk steps, then progress is saved and the
	/// victory screen appears.
	/// </summary>
	public IEnumerator cs(){

		cam.gameObject.active=true;
		clear.GetComponent<Animation>().Play("clearing");
		stealth2.gameObject.active=true;
		v1.GetComponent<Animation>().Play("leftdoor");
		v2.GetComponent<Animation>().Play("rightdoor");
		cam.GetComponent<Animation>().Play("c7");
		
		yield return new WaitForSeconds(3);
		
		GetComponent<AudioSource>().PlayOneShot(man);
		GetComponent<AudioSource>().PlayOneShot(man);
		spartan1.GetComponent<Animation>().CrossFade("diehard");
		spartan2.GetComponent<Animation>().CrossFade("diehard");
		stealth2.GetComponent<Animation>().CrossFade("walk01");
		
		StartCoroutine(jumpObject(stealth2.transform,stealth2.transform.position,new Vector3(stealth2.transform.position.x,stealth2.transform.position.y,stealth2.transform.position.z+2.5f),4f));
		
		yield return new WaitForSeconds(4);
		
		GetComponent<AudioSource>().PlayOneShot(e2);
		stealth2.GetComponent<Animation>().CrossFade("attack_cutThroat");
		stealth2.GetComponent<Animation>().CrossFadeQueued("idle03");
		
		
		yield return new WaitForSeconds(.8f);
		
		GetComponent<AudioSource>().PlayOneShot(dagger);
		Instantiate(blood,g2.position,Quaternion.identity);
		
		yield return new WaitForSeconds(.2f);
		GetComponent<AudioSource>().PlayOneShot(man);
		spartan3.GetComponent<Animation>().CrossFade("diehard");
		
		
		yield return new WaitForSeconds(3);
		
		cam.GetComponent<Animation>().Play("c8");
		stealth2.GetComponent<Animation>().CrossFade("walk01");
		
		// Runs on its own; it takes 10 seconds, but the cutscene ends 7.5 seconds later and does
		// not wait for it.
		StartCoroutine(jumpObject(stealth2.transform,stealth2.transform.position,new Vector3(stealth2.transform.position.x,stealth2.transform.position.y,stealth2.transform.position.z+10),10));
		
		yield return new WaitForSeconds(4);
		
		GetComponent<AudioSource>().PlayOneShot(e1);
		
		yield return new WaitForSeconds(3.5f);
		

		// Only raises the stored progress: a missing key reads as 1 and is set to 3, but a stored
		// 5 stays 5.
		if(PlayerPrefs.GetInt("lock",1)<3){
			menu.lockv=3;
			PlayerPrefs.SetInt("lock",menu.lockv);
		}
		gameover.active=true;
		victory.active=true;
	}
	
	/// <summary>
	/// Intro cutscene run from Start; its last step sets i so Update can wait for a touch.
	/// </summary>
	public IEnumerator kill(){
		
		GetComponent<AudioSource>().PlayOneShot(e);
		cam.GetComponent<Animation>().Play("c1");
		
		yield return new WaitForSeconds(5);
		
		clear.GetComponent<Animation>().Play("clearing");
		
		GetComponent<AudioSource>().PlayOneShot(e);
		cam.GetComponent<Animation>().Play("c2");
		
		yield return new WaitForSeconds(4);
		
		GetComponent<AudioSource>().PlayOneShot(e1);
		
		clear.GetComponent<Animation>().Play("clearing");

		cam.GetComponent<Animation>().Play("c3");
		
		yield return new WaitForSeconds(6);
		
		GetComponent<AudioSource>().PlayOneShot(e);
		
		clear.GetComponent<Animation>().Play("clearing");
		
		cam.GetComponent<Animation>().Play("c4");
		
		yield return new WaitForSeconds(3);
		
		GetComponent<AudioSource>().PlayOneShot(e1);
		cam.GetComponent<Animation>().Play("c5");
		
		yield return new WaitForSeconds(6);
		
		// WaitForSeconds uses scaled time, so the 2-second wait below lasts about 4 real seconds
		// at half speed.
		Time.timeScale=.5f;
		
		achilies.gameObject.active=true;

		tinside.gameObject.active=false;
		pinside.gameObject.active=false;
		
		clear.GetComponent<Animation>().Play("clearing");
		
		cam.GetComponent<Animation>().Play("c6");
		
		yield return new WaitForSeconds(2);

		GetComponent<AudioSource>().PlayOneShot(e2);
		stealth.GetComponent<Animation>().CrossFade("attack_cutThroat");
		stealth.GetComponent<Animation>().CrossFadeQueued("idle03");
		
		Time.timeScale=1;

		yield return new WaitForSeconds(.8f);
		
		GetComponent<AudioSource>().PlayOneShot(dagger);
		Instantiate(blood,g.position,Quaternion.identity);
		yield return new WaitForSeconds(.2f);
		GetComponent<AudioSource>().PlayOneShot(man);
		spartan.GetComponent<Animation>().CrossFade("diehard");
		
		yield return new WaitForSeconds(.5f);
		
		i=true;
		
	}
	
	/// <summary>
	/// Started after a death, when timeScale is 0.5, so the panels appear after about 4 real
	/// seconds.
	/// </summary>
	public IEnumerator gf(){
		yield return new WaitForSeconds(2);
		gameover.active=true;
		fallen.active=true;
	}
	

	
	/// <summary>
	/// The static fields keep their values from a previous run of the scene, so they are reset here
	/// before anything reads them.
	/// </summary>
	public void Start () {
		lifev=1f;
		playerdead=false;
		
		alldown=false;

		Screen.orientation=ScreenOrientation.LandscapeLeft;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		map.gameObject.active=false;
		achilies.gameObject.active=false;
		can.gameObject.active=false;
		touch.gameObject.active=false;
		
		StartCoroutine(kill());
		
	}
	

	
	public void Update () {
		
		// Clearing i afterwards makes this run once, even though touches keep arriving every
		// frame.
		if(Input.touchCount>0 && i){
			
			map.gameObject.active=true;
			can.gameObject.active=true;
			touch.gameObject.active=true;
			Destroy(spartan.gameObject);
			cam.gameObject.active=false;
			
			i=false;
			
		}
		// Cleared in the same frame so cs is started only once for each time the flag is raised.
		if(alldown){
			StartCoroutine(cs());
			map.gameObject.active=false;
			can.gameObject.active=false;
			touch.gameObject.active=false;
			achilies.gameObject.active=false;
			alldown=false;
		}
		
		if(playerdead && !d){
			
			Time.timeScale=.5f;
			d=true;
			map.gameObject.active=false;
			can.gameObject.active=false;
			touch.gameObject.active=false;
			GetComponent<AudioSource>().PlayOneShot(e3);
			achilies.GetComponent<Collider>().enabled=false;
			caminside.GetComponent<Animation>().Play("dead");
			stealth.GetComponent<Animation>().CrossFade("die00");
			
			StartCoroutine(gf());
		}
		
		// This is checked after the playerdead branch, so the death sequence starts one frame
		// later. lifev is restored to 1 so the check does not fire again.
		if(lifev<=0){
			lifev=1;
			playerdead=true;
		}

	}
}
