/*
 * Moves an enemy forward at speed each frame. When the player's "Bip01 Pelvis" bone touches it
 * while the player is not playing "attack 4", the enemy stops, plays "attack 3" and then idles.
 * When dstart.pos becomes 2, enemies that have not attacked stop and idle.
 */
using UnityEngine;
[System.Serializable]
public class dexe : MonoBehaviour {
    public int speed;
    public bool once;
    public bool me;
    public Transform player;
    void  Start (){
	    once=true;
	me=false;	
		transform.GetComponent<Animation>().CrossFade("run");
    }
    void  OnTriggerEnter ( Collider o   ){
		if(o.transform.name.StartsWith("Bip01 Pelvis"))
		if(!player.transform.GetComponent<Animation>().IsPlaying("attack 4"))
		{
		speed=0;
		me=true;
		transform.GetComponent<Animation>().CrossFade("attack 3");
		transform.GetComponent<Animation>().CrossFadeQueued("idle");
		}
	}
    void  Update (){
	if (dstart.pos==2){
		// once makes the stop-and-idle happen a single time, and me skips it for an enemy that
		// already attacked, so its attack animation is not cut off.
		if (once&&!me) {
		 speed=0;
		once=false;
		transform.GetComponent<Animation>().CrossFade("idle");
}
}
 transform.Translate ( Vector3.forward * Time.deltaTime * speed);
	}
	public void Main () {}
}
