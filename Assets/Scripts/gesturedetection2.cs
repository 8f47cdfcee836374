/*
 * Turns swipes of the first touch into riding actions, but only while starthorse.pos is 1. A swipe
 * up makes the horse jump and, in about 1 of 10 jumps, adds a slow-motion camera spin. A swipe
 * down plays the rider's death-with-horse clip. A sideways swipe shifts the player 6 units into
 * another lane, and the static p tracks the lane from -1 to 1. The moving flag lets each touch
 * trigger only one action.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gesturedetection2 : MonoBehaviour {
	public float startTime;
	public Vector2 startPos;

	public float minSwipeDist;
	public float maxSwipeTime = 20000;
	public float minSwipeTime;
	public float comfortZoneVerticalSwipe;
	public float comfortZoneHorizontalSwipe;
	public float minSwipeDistance;
 public Transform eric;
 public Transform horse;
 public Transform horseouter;
 public Transform player;
 public Transform cam;
 public static int p;
 public bool moving;
 public AudioClip j,s;
 /// <summary>
 /// right arrives as an object and is converted to bool. The player moves 6 units in x and
 /// 0.1*starthorse.speed forward in z, over 0.1 seconds.
 /// </summary>
 public void updateSwipe(object right){
  if(System.Convert.ToBoolean(right)) {
   p++;
   StartCoroutine(jumpObject(player.transform, player.transform.position,new Vector3(player.transform.position.x+6, player.transform.position.y, player.transform.position.z+0.1f*starthorse.speed), 0.1f));
  }
  else {
   p--;
   StartCoroutine(jumpObject(player.transform, player.transform.position,new Vector3(player.transform.position.x-6, player.transform.position.y, player.transform.position.z+0.1f*starthorse.speed), 0.1f));
  }
 }
 public IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
 {
  float i = 0.0f;
  float rate = 1.0f/time;
  while (i < 1.0f)
  {
   i += Time.deltaTime * rate;
   thisTransform.position = Vector3.Lerp(startPos, endPos, i);
   yield return null;
  }
 }
 /// <summary>
 /// WaitForSeconds counts scaled time, so at a timeScale of 0.2 this waits about 5 real seconds
 /// before restoring normal speed.
 /// </summary>
 public IEnumerator back(){
  yield return new WaitForSeconds(1);
  Time.timeScale=1;
 }
 void Start () {
  // A vertical swipe must stay within 50 px horizontally, and a horizontal swipe must stay within
  // 250 px vertically.
  comfortZoneVerticalSwipe = 50;
  comfortZoneHorizontalSwipe = 250;
  p=0;
 }
 void Update () {
  // When starthorse.pos is 0, the lane is reset to the centre.
  if(starthorse.pos==0)
   p=0;
  if (Input.touchCount > 0 && starthorse.pos==1) {

   // holds the touch info
   Touch touch = Input.touches[0];

   // A new touch clears moving, which re-arms one action for this touch.
   if(touch.phase == TouchPhase.Began) {

    // record the time and position of the touch
    startTime = Time.time;
    moving=false;
    startPos = touch.position;

   } 
   else if(touch.phase == TouchPhase.Moved) {

    float swipeDist = (touch.position - startPos).magnitude;

    // For example, a touch that starts at (100,100) and moves to (120,200) has dx 20 < 50 and a
    // distance of about 102, so it counts as a swipe up if that exceeds minSwipeDistance.
    if(Mathf.Abs(touch.position.x-startPos.x)<comfortZoneVerticalSwipe && swipeDist > minSwipeDistance) {

     if(Mathf.Sign(touch.position.y-startPos.y)>0){
      // A new jump cannot start while the jump clip is still playing.
      if(!moving && !horse.GetComponent<Animation>().IsPlaying("horse_jump")){
       moving=true;

       // Random.Range(0,100) returns 0 to 99, so values below 10 give a 10 in 100 chance.
       if(Random.Range(0, 100)<10){
        cam.GetComponent<Animation>().Play("halfround");
        Time.timeScale=0.2f;
        StartCoroutine(back());
           
       }
       horse.GetComponent<Animation>().CrossFade("horse_jump");
       horseouter.GetComponent<Animation>().CrossFade("jump");
       horse.GetComponent<Animation>().CrossFadeQueued("horse_galloping");
       eric.GetComponent<Animation>().CrossFade("H_Warlock_Jumping_on_Horse");
       eric.GetComponent<Animation>().CrossFadeQueued("H_Warlock_Riding_Galloping_Horse");
      }
     }
    }
    if(Mathf.Abs(touch.position.x-startPos.x)<comfortZoneVerticalSwipe && swipeDist > minSwipeDistance) {

     if(Mathf.Sign(touch.position.y-startPos.y)<0){
      if(!moving && !eric.GetComponent<Animation>().IsPlaying("H_Warlock_death_with_Horse")){
       moving=true;
       eric.GetComponent<Animation>().CrossFade("H_Warlock_death_with_Horse");
       eric.GetComponent<Animation>().CrossFadeQueued("H_Warlock_Riding_Galloping_Horse");
      }
     }
    }

    // A swipe with dx under 50 and dy under 250 fits both the vertical and the horizontal tests,
    // so the vertical action runs first and moving blocks the lane change. Left is allowed only
    // from p ≥ 0 and right only from p ≤ 0, so p stays between -1 and 1. For example, p=1 goes
    // left to 0, then to -1, and is then blocked.
    if(p>=0)
     if(Mathf.Abs(touch.position.y-startPos.y)<comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance) {
      if(Mathf.Sign(touch.position.x-startPos.x)<0){
       if(!moving){
        moving=true;
        updateSwipe(false);
       }
      }
     }
    if(p<=0)
     if(Mathf.Abs(touch.position.y-startPos.y)<comfortZoneHorizontalSwipe && swipeDist > minSwipeDistance) {
      if(Mathf.Sign(touch.position.x-startPos.x)>0){
       if(!moving){
        moving=true;
        updateSwipe(true);
       }
      }
     }
   }
  }
 }
 public void Main () {
  minSwipeDist = 50;
  minSwipeTime = 0;
  minSwipeDistance = 50;
 }
}
