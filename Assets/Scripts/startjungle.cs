/*
 * Runs one jungle level. Update waits for fly.p to reach 100, then enables the player and the
 * obstacles and sets fly.p to 10 so this happens only once. Static flags then drive the ending:
 * alldown saves progress and shows victory through gv. A lifev at or below zero plays the death
 * animation, while a raised playerdead separately schedules the fallen panel through gf.
 */
using UnityEngine;
using System.Collections;

public class startjungle : MonoBehaviour {

	public Transform can;
	public Transform touch;
	public Transform achilies;
	public Transform stealth;
	public Transform rock;
	public Transform obstacles;
	
	public Transform caminside;

	[System.NonSerializedAttribute]
	public static bool alldown;
	
	[System.NonSerializedAttribute]
	public static bool playerdead;
	/// <summary>
	/// Latch so the death branch in Update runs only once.
	/// </summary>
	public bool d;

	[System.NonSerializedAttribute]
	public static int ono;
	
	public GameObject gameover;
	public GameObject fallen;
	public GameObject victory;
	
	[System.NonSerializedAttribute]
	public static float lifev=1.0f;
	
	public IEnumerator gf(){
		yield return new WaitForSeconds(4);
		gameover.active=true;
		fallen.active=true;
	}
	
	public IEnumerator gv(){
		// Raises stored progress to 8 only if it is lower; a missing key counts as 1.
		if(PlayerPrefs.GetInt("lock",1)<8){
			menu.lockv=8;
			PlayerPrefs.SetInt("lock",menu.lockv);
		}
		yield return new WaitForSeconds(2);
		gameover.active=true;
		victory.active=true;
	}
	
	/// <summary>
	/// Same timed linear move as the desert script; Lerp clamps the final overshoot to endPos.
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
	
	public void Start () {
		
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		achilies.gameObject.active=false;
		can.gameObject.active=false;
		touch.gameObject.active=false;
		
		ono=0;
		
		lifev=1.0f;
	}
	
	public void Update () {

		
		if(fly.p==100){
			Debug.Log("start");
			fly.p=10;
			achilies.gameObject.active=true;
			obstacles.gameObject.active=true;
			can.gameObject.active=true;
			touch.gameObject.active=true;
			Destroy(rock.gameObject);
			
			Time.timeScale=1;
		}
		
		if(alldown){

			can.gameObject.active=false;
			touch.gameObject.active=false;
			
			StartCoroutine(gv());
			alldown=false;
		}
		
		// Reset at once so gf is started once for each time the flag is raised.
		if(playerdead){
			
			playerdead=false;
			
			StartCoroutine(gf());
		}
		
		
		// This branch does not set playerdead, so the fallen panel appears only if something else
		// raises that flag.
		if(lifev<=0 && !d){
			
			Time.timeScale=.5f;
			d=true;
			can.gameObject.active=false;
			touch.gameObject.active=false;
			achilies.GetComponent<Collider>().enabled=false;
			caminside.GetComponent<Animation>().Play("dead");
			stealth.GetComponent<Animation>().CrossFade("DIE");

		}

	}
}
