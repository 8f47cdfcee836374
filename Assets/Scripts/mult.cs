/*
 * Drives the ride from trigger contacts, where each named trigger object does one job. One spawns
 * more track, one frees an obstacle slot, and one stops obstacle spawning. Another slows the horse
 * to a walk, and the last ends the ride at the doors and shows the victory screen. Track copies of
 * t are spaced 500 apart along z, with lt placed last at z 1500.
 */
using UnityEngine;
using System.Collections;

public class mult : MonoBehaviour {
	/// <summary>
	/// z at which the next copy of t is placed; reset to 1000 whenever starthorse.pos is 0.
	/// </summary>
	public int tgap;
	public Transform t,lt,assassin,player,horse;
	public bool once;
	public Transform spartan,d1,d2,clearing;
	public GameObject gameover,victory,hicon;
	public void OnTriggerEnter(Collider o){
		if(o.transform.name.StartsWith("next")){
			var x = o.transform.parent;
			// A parent at z 0 is only deactivated, while copies elsewhere are destroyed; Update
			// reactivates t when starthorse.pos returns to 0.
			if(x.transform.position.z == 0)
				x.gameObject.active=false;
			else
				Destroy(x.transform.gameObject);
			// From tgap 1000, the first next trigger spawns a copy at z 1000 and makes tgap 1500;
			// the following one moves lt to z 1500 instead.
			if(tgap<1500){
				Transform obj = Instantiate(t,new Vector3( -250,0,tgap),Quaternion.identity);
				Debug.Log("hi" + x.transform.position.z);
				obj.gameObject.active=true;
				tgap+=500;
			}else{
				lt.gameObject.active=true;
				var currentPos = lt.transform.position;
				currentPos.z = 1500;
				lt.transform.position = currentPos;
			}
		}
		if(o.transform.name.StartsWith("deleteob")){
			Destroy(o.transform.gameObject);
			// Lowering obstacle.ono lets obstacle spawn another row, since it spawns only while
			// ono is below 3.
			obstacle.ono--;
		}
		if(o.transform.name.StartsWith("finish")){
			// Setting ono to 100 keeps obstacle from spawning any further rows.
			obstacle.ono=100;
		}
		if(o.transform.name.StartsWith("walk")){
			clearing.transform.GetComponent<Animation>().Play("clearing");
			var currentPos = player.transform.position;
			currentPos.x = 0;
			player.transform.position = currentPos;
			starthorse.pos=3;
			starthorse.speed=5;
			assassin.transform.GetComponent<Animation>().CrossFade ("H_Warlock_Riding_Walkig_Horse");
			horse.transform.GetComponent<Animation>().CrossFade ("horse_walk");
		}
		if(o.transform.name.StartsWith("down")){
			clearing.transform.GetComponent<Animation>().Play("clearing");
			var currentPos = player.transform.position;
			currentPos.x = 0;
			player.transform.position = currentPos;
			starthorse.pos=3;
			starthorse.speed=0;
			horse.transform.GetComponent<Animation>().CrossFade ("horse_looking_around");
			horse.transform.GetComponent<Animation>().CrossFadeQueued ("horse_Idle");
			assassin.transform.GetComponent<Animation>().CrossFade ("H_Warlock_Dismounting");
			spartan.gameObject.active=true;
			d1.transform.GetComponent<Animation>().Play("leftdoor");
			d2.transform.GetComponent<Animation>().Play("rightdoor");
			// stop waits 3 seconds and starts gv, which waits 2 more before showing gameover and
			// victory.
			StartCoroutine(stop());
		}
	}
	public IEnumerator stop(){
		// The saved lock is raised to 6 only when it is lower, so a higher saved value is kept.
		if(PlayerPrefs.GetInt("lock",1)<6){
			menu.lockv = 6 ;
			PlayerPrefs.SetInt("lock",menu.lockv);
		}
		yield return new WaitForSeconds(3);
		StartCoroutine(gv());
	}
	public IEnumerator gv(){
		if(PlayerPrefs.GetInt("lock",1)<6){
			menu.lockv = 6 ;
			PlayerPrefs.SetInt("lock",menu.lockv);
		}
			
		yield return new WaitForSeconds(2);
		hicon.gameObject.active=false;
		gameover.active=true;
		victory.active=true;
	}
	public void Start () {
		once=true;
		tgap=1000;
	}
	
	public void Update () {
		if(starthorse.pos==0){
			tgap=1000;
			once=true;
			t.gameObject.active=true;
		}
		// When pos is 1, the first track copy is spawned once at z 500, before any next trigger is
		// hit.
		if(starthorse.pos==1 && once==true){
			once=false;
			Instantiate(t,new Vector3( -250,0,500),Quaternion.identity);
		}
	}
}
