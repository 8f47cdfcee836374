/*
 * Runs the horse level as a small state machine kept in the statics pos and npos. On the first
 * Update, pos 0 and npos 0 put the player at the origin, restore normal time, show the tap prompt
 * and move npos to 1. tapf then starts the gallop: pos 1, npos 2, prompt hidden, horse and rider
 * cross-faded to galloping. While pos is 1 or 3, each frame moves the player forward along its own
 * facing at speed units per second.
 */
using UnityEngine;
using System.Collections;

public class starthorse : MonoBehaviour {
	public Transform player,assassin,horse;
	public GameObject tap,gameover,fallen;
	public static int pos;
	public static int npos;
	public static int speed;
	public IEnumerator gf(){
		yield return new WaitForSeconds(2);
		gameover.active=true;
		fallen.active=true;
	}
	public void Start () {
		pos=0;
		npos=0;
		speed=30;
	}
	public void tapf(){
		if(npos==1){
			pos=1;
			npos=2;
			tap.active=false;
			horse.GetComponent<Animation>().CrossFade("horse_galloping");
			assassin.GetComponent<Animation>().CrossFade("H_Warlock_Riding_Galloping_Horse");
		}
	}
	public void Update () {
		if(pos==1 || pos==3)
			player.transform.Translate(Vector3.forward*Time.deltaTime*speed);
		if(pos==0 && npos==0){
			player.transform.position=new Vector3(0,0,0);
			Time.timeScale=1;
			tap.active=true;
			npos=1;
		}
		// npos moves to 3 here so that the game-over coroutine starts only once, even though pos
		// stays 2.
		if(pos==2 && npos==2){
			StartCoroutine(gf());
			npos=3;
		}
	}
}
