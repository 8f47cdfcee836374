/*
 * An archer shoots at the player while the player is inside its trigger; the player is any
 * collider whose name starts with "Achilles". Each shooting pass turns the archer to face
 * achilles, plays the attack clip, spawns an arrow after 1.2 seconds and queues the next pass
 * about 4 seconds later. The loop is gated by the static shootv, which climb sets back to true, by
 * climb.climbv and by startport.playerdead. When a gate blocks, the loop ends, and Update or a new
 * trigger entry has to restart it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class archerport : MonoBehaviour {
 public bool inside;
 public bool die;
 public static bool shootv;
 public bool shootonce;
 public Transform achilles;
 public Transform arrow;
 public Transform arrowposition;
 /// <summary>
 /// The gates are checked again at the start of every pass, so clearing any one of them ends the
 /// chain after the current pass.
 /// </summary>
 public IEnumerator  shoot(){
  Debug.Log("inside "+inside + " die " + die +" startport.playerdead "+startport.playerdead+"  "+shootv);
  if(inside && !die && !startport.playerdead && shootv)
  {
   transform.LookAt(achilles);
   transform.GetComponent<Animation>().CrossFade("attack");
   transform.GetComponent<Animation>().CrossFadeQueued("idle");
   yield return new WaitForSeconds(1.2f);
   // shootv is checked again here because it may have been cleared during the 1.2 second wind-up.
   if(shootv)
    Instantiate(arrow,arrowposition.transform.position,transform.rotation);
   yield return new WaitForSeconds(4);
   shoot2();
  }
 }
 public void  shoot2(){ 
  StartCoroutine(shoot());
 }
 public void Start () {
  die=false;
  shootv=true;
 }
 public void Update () {
  if(transform.GetComponent<Animation>().IsPlaying("die"))
   die=true;
  if(!shootv)
   shootonce=true;
  if(climb.climbv) {
   die=true;
   // Only the yaw is kept, which levels out any pitch or roll that LookAt gave the archer.
   transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
  }
  // When climbing ends and no die clip is playing, die is cleared and the shot loop restarts.
  if(!climb.climbv && die && !transform.GetComponent<Animation>().IsPlaying("die")) {
   die=false;
   StartCoroutine( shoot() );
  }
  // shootonce latches any frame where shootv was false, so that one new loop starts when shootv
  // turns true again.
  if(shootv && shootonce) {
   Debug.Log("ffffffffff");
   shootonce=false;
   StartCoroutine( shoot() );
  }
 }
 public void OnTriggerEnter(Collider o) {
  if(o.name.StartsWith("Achilles")){
   inside=true;
   StartCoroutine(shoot());
  }
 }
 public void OnTriggerExit(Collider o) {
  // While die is set, a player leaving the trigger is ignored and inside stays true.
  if(o.name.StartsWith("Achilles")&& !die){
   inside=false;
  }
 }
}
