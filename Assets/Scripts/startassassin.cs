/*
 * Start resets the shared statics, plays camaxis's "round" clip and sets i to 1 after five
 * seconds. The first touch or that timeout moves the camera into play position and crouches the
 * assassin, once. Each frame, a true playerdead or finish flag is reset and handled. Death plays
 * the death clip; finish idles the assassin and raises the stored unlock. Two seconds later
 * gameover appears with fallen or victory.
 */
using UnityEngine;
using System.Collections;

public class startassassin : MonoBehaviour {
	
	public Transform camaxis;
	public Transform assassin;
	public Transform clearing;
	public Transform can;
	public Transform touch;
	public bool once;
	public int i;
	public GameObject gameover;
	public GameObject fallen;
	public GameObject victory;

	[System.NonSerialized]
	public static int eno;
	[System.NonSerialized]
	public static int ono;
	[System.NonSerialized]
	public static float lifev;
	[System.NonSerialized]
	public static bool playerdead;
	[System.NonSerialized]
	public static bool finish;

	IEnumerator gf(){
		yield return new WaitForSeconds(2);
		gameover.active = true;
		fallen.active = true;	
	}

	IEnumerator gv(){
		// The stored "lock" value, default 1, is raised to 5 only when lower, so a higher unlock
		// is kept.
		if(PlayerPrefs.GetInt("lock",1)<5)
		{
			menu.lockv=5;
			PlayerPrefs.SetInt("lock",menu.lockv);
		}
		yield return new WaitForSeconds(2);
		gameover.active = true;
		victory.active = true;	
	}


	IEnumerator Start () {
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		playerdead=false;
		finish=false;
		eno=0;
		ono=0;
		i=0;
		lifev =1;
		once=true;
		camaxis.GetComponent<Animation>().Play("round");
		yield return new WaitForSeconds(5);
		i=1;
	}
	
	void Update () {
	
		// Either a touch or the five-second timeout qualifies, and once lets the camera setup
		// happen only one time.
		if(Input.touchCount>0 || i==1)
		if (once)
		{

			once=false;
			camaxis.GetComponent<Animation>().Play("up");
			camaxis.transform.localPosition= new Vector3(0,13.6f,-2);
			camaxis.transform.localRotation= Quaternion.Euler(20,0,0);

			assassin.GetComponent<Animation>().CrossFade("Warlock_Crouching",1);
			assassin.GetComponent<Animation>().CrossFadeQueued("idle1",1);
		}
		if(playerdead)
		{
			// Clearing the flag first makes the death handling run a single time per setting.
			playerdead=false;
			assassin.GetComponent<Animation>().CrossFade("M_Warlock_Death");
			camaxis.GetComponent<Animation>().Play("round");
			can.gameObject.active=false;
			touch.gameObject.active=false;
			StartCoroutine(gf());
		}
		if(finish)
		{
			// Cleared like playerdead, so victory handling runs once.
			finish=false;
			assassin.GetComponent<Animation>().CrossFade("idle1");
			camaxis.GetComponent<Animation>().Play("round");
			can.gameObject.active=false;
			touch.gameObject.active=false;
			StartCoroutine(gv());
		}

	}
}
