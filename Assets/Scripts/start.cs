/*
 * Runs an intro with the HUD hidden. kill waits 9 s, roars, waits 2 s more, has achilies strike,
 * then 0.7 s later replaces the wolf with blood and sets i. The first touch after that shows map,
 * can and touch, removes w1 and w2 and turns off the intro camera. The static alldown and
 * playerdead flags drive the two endings.
 */
using UnityEngine;
using System.Collections;

public class start : MonoBehaviour {
	
	public Transform map;
	public Transform can;
	public GameObject gameover;
	public GameObject fallen;
	public Transform touch;
	public Transform achilies;
	public Transform cam;
	public Transform wolf;
	public Transform blood;
	public Transform w1;
	public Transform w2;
	public Transform w3;
	public Transform cs;
	public Transform bigachilies;
	public Transform caminside;
	public AudioClip sword;
	public AudioClip roar;
	public AudioClip e;
	public bool i;
	public bool d;

	public static bool alldown;
	public static bool playerdead;

	IEnumerator kill()
	{
		yield return new WaitForSeconds(9);
		GetComponent<AudioSource>().PlayOneShot(roar);
		yield return new WaitForSeconds(2);
		achilies.GetComponent<Animation>().CrossFade("attackcross00");
		achilies.GetComponent<Animation>().CrossFadeQueued("idle03");
		yield return new WaitForSeconds(0.7f);
		GetComponent<AudioSource>().PlayOneShot(sword);
		Instantiate(blood,wolf.position,Quaternion.identity);
		Destroy(wolf.gameObject);

		i=true;
	}
	void Start () {
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		i=false;
		map.gameObject.active=false;
		can.gameObject.active=false;
		touch.gameObject.active=false;
		StartCoroutine(kill());
		alldown=false;
		playerdead=false;
		cam.GetComponent<Animation>().Play("is");
	}


	IEnumerator gf(){
		yield return new WaitForSeconds(2);
		gameover.active=true;
		fallen.active=true;	
	}

	void Update () {

	// i gates the touch so it only counts after the intro kill has finished.
	if (Input.touchCount > 0 && i)
		{
			map.gameObject.active=true;
			can.gameObject.active=true;
			touch.gameObject.active=true;

			Destroy(w1.gameObject);
			Destroy(w2.gameObject);
			w3.GetComponent<Animation>().CrossFade("idle");

			cam.gameObject.active=false;
			i=false;
		}
		if(alldown)
		{
			cs.gameObject.active=true;
			map.gameObject.active=false;
			can.gameObject.active=false;
			touch.gameObject.active=false;
			bigachilies.gameObject.active=false;
			alldown=false;
		}
		// d makes the death sequence run once while playerdead stays true.
		if(playerdead && !d)
		{
			// Half time scale also stretches gf's two-second wait to about four real seconds.
			Time.timeScale=0.5f;
			d=true;
			map.gameObject.active=false;
			can.gameObject.active=false;
			touch.gameObject.active=false;
			bigachilies.GetComponent<Collider>().enabled=false;

			caminside.GetComponent<Animation>().Play("dead");
			GetComponent<AudioSource>().PlayOneShot(roar);
			GetComponent<AudioSource>().PlayOneShot(e);
			achilies.GetComponent<Animation>().CrossFade("die00");

			StartCoroutine(gf());
		}

	}
}
