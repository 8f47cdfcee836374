/*
 * Drives a run as a state machine on the static pos and npos. In pos 0 it resets and shows the tap
 * prompt, tapf starts the run (pos 1), pos 2 schedules the game-over screens once, and pos 3 skips
 * the rest of Update. While running, the player moves forward and a progress icon advances for
 * every 16 units covered.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class dstart : MonoBehaviour
{

	public Transform assassin;
	public Transform player;
	public GameObject tap;
	public static int pos;
	public static int speed=15;
	public static int npos;
	public int c;
	public int n;
	public GameObject gameover;
	public GameObject fallen;
	public Transform hicon;
	public Transform bigh;

	IEnumerator gf()
	{

		yield return new WaitForSeconds(2f);
		bigh.gameObject.active=false;
		gameover.active=true;
		fallen.active=true;
	
	}


	void Start()
	{

		Debug.Log("n ="+n+"  "+hicon.transform.position.x);
		Screen.orientation=ScreenOrientation.Portrait;
		pos=0;
		npos=0;
		speed=15;
	}

	public void tapf()
	{

		if(npos==1)
		{
			
			bigh.gameObject.active=true;
			assassin.transform.GetComponent<Animation>().CrossFade("run");
			npos=2;
			pos=1;
			tap.active=false;
		}
	}
	
	void Update()
	{

		if(pos==1)
		{

			// n counts whole 16-unit segments: at z 40, n is 2 and the icon sits at x -250 + 11 =
			// -239. c keeps the last n, so the icon moves only when a new segment is reached.
			n=(int)(player.transform.position.z/16);
		

			if(n>c)
			{
				Debug.Log("n ="+n+"  "+hicon.transform.position.x);
                               
				Vector3 lp=hicon.transform.localPosition;
				lp.x=(-250)+5.5f*n;
				hicon.transform.localPosition=lp;
			
				c=n;
			}
			player.transform.Translate(Vector3.forward*Time.deltaTime*speed);
		}
		if(pos==3)
			return;
		if(pos==0)
		{

			if(npos==0)
			{
				c=n=0;
				speed=15;
				Time.timeScale=1f;
				player.transform.position=new Vector3(0,0,0);
				tap.active=true;
				assassin.transform.GetComponent<Animation>().CrossFade("idle");
				npos=1;
			}
		}

		if(pos==2)
		{

			if(npos==2)
			{
				StartCoroutine(gf());
				npos=3;
			}
		}
	}
}
