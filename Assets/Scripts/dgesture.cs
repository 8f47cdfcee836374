/*
 * Reads one-finger swipes while dstart.pos is 1. An upward swipe makes eric jump, and a downward
 * swipe plays "attack 4", each with a sound. A sideways swipe slides the player 3 units in x
 * through the jumpObject coroutine and tracks the lane in the static p. Each touch can fire at
 * most one action, and p returns to 0 whenever dstart.pos is 0.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class dgesture : MonoBehaviour {
    public Vector3 startPos;
    public Vector3 endPos;
    public float comfortZoneVerticalSwipe;
    public float comfortZoneHorizontalSwipe;
    public float minSwipeDistance;
    public Transform eric;
    public Transform horseouter;
    public Transform player;
    public Transform cam;
    /// <summary>
    /// p is the lane offset. The guards in Update keep it between -1 and 1, and each step is 3
    /// units of x.
    /// </summary>
    public static  int p;
    public bool moving;
    public AudioClip j;
    public AudioClip s;
    /// <summary>
    /// right is a boxed bool. True raises p and slides right, false lowers it and slides left.
    /// Either way z gains 0.1 × dstart.speed, for example 1 unit at speed 10.
    /// </summary>
    public void  updateSwipe ( object right   ){
	
	if((bool)right){
	p++;
	StartCoroutine(jumpObject(player.transform, player.transform.position, new Vector3(player.transform.position.x+3,player.transform.position.y,player.transform.position.z+0.1f*dstart.speed), 0.1f));
	}
	else
	{
	p--;
	StartCoroutine(jumpObject(player.transform, player.transform.position, new Vector3(player.transform.position.x-3,player.transform.position.y,player.transform.position.z+0.1f*dstart.speed), 0.1f));
	}
	
}
    /// <summary>
    /// i climbs by deltaTime/time each frame. For time 0.1, rate is 10, so the move takes about six
    /// frames at 60 fps. Vector3.Lerp clamps i, so an overshoot past 1 still ends exactly on
    /// endPos.
    /// </summary>
    public IEnumerator  jumpObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time){
          float i= 0.0f;
          float rate= 1.0f/time;
          while (i < 1.0f) {
              i += Time.deltaTime * rate;
              thisTransform.position = Vector3.Lerp(startPos, endPos, i);
              yield return 0 ;
          }
       }
	void  Start (){
    // The values are screen pixels. A vertical swipe may drift at most 50 in x, and a horizontal
    // one up to 250 in y.
    comfortZoneVerticalSwipe = 50;
    comfortZoneHorizontalSwipe  = 250;
	  p=0;
	}
	
	void  Update (){
	if (dstart.pos==0){
		p = 0;
	}     
	// Only the first touch is read, and only while dstart.pos is 1.
	if (Input.touchCount > 0)
	if (dstart.pos==1){
	 {
        Touch t = Input.touches[0];

        switch (t.phase)
        {
            case TouchPhase.Began:
                // Clearing moving at each new touch lets that touch trigger one gesture, which
                // then sets it again.
                moving = false;
                startPos = t.position;
                break;
            case TouchPhase.Moved:
                // This is the distance in pixels from the touch's start point, not a speed.
                float gestureVelocity = (t.position - (Vector2)startPos).magnitude;
			
			
				// Upward swipe: the jump is skipped while "jump" is already playing, and "run" is
				// queued after it.
				if(Mathf.Abs(t.position.x-startPos.x)<comfortZoneVerticalSwipe)
				if (gestureVelocity > minSwipeDistance)
				if (Mathf.Sign(t.position.y-startPos.y) > 0)
				if (!moving){
			
				if (!eric.transform.GetComponent<Animation>().IsPlaying("jump"))
					{
						moving = true;						
						GetComponent<AudioSource>().PlayOneShot(j);
						eric.transform.GetComponent<Animation>().CrossFade("jump");
						eric.transform.GetComponent<Animation>().CrossFadeQueued("run");}
				}
				// Downward swipe: plays "attack 4" with sound s unless "attack 5" is playing, then
				// queues "run".
				if(Mathf.Abs(t.position.x-startPos.x)<comfortZoneVerticalSwipe)
				if (gestureVelocity > minSwipeDistance)
				if (Mathf.Sign(t.position.y-startPos.y) < 0)
				if (!moving)
				{
				if (!eric.transform.GetComponent<Animation>().IsPlaying("attack 5"))
				{
						moving = true;						
						GetComponent<AudioSource>().PlayOneShot(s);
						eric.transform.GetComponent<Animation>().CrossFade("attack 4");
						eric.transform.GetComponent<Animation>().CrossFadeQueued("run");}}
				
				
				

	
				// A left swipe is accepted only when p is 0 or 1, so with p at -1 it is ignored
				// and the lane never goes below -1.
				if(p>=0)
					if(Mathf.Abs(t.position.y-startPos.y)<comfortZoneHorizontalSwipe)
					if (gestureVelocity > minSwipeDistance)
					if (Mathf.Sign(t.position.x-startPos.x) < 0)
					if (!moving)
						{moving = true; updateSwipe ( false   );}
			
				// A right swipe is accepted only when p is -1 or 0, so p never exceeds 1.
				if(p<=0)
					if(Mathf.Abs(t.position.y-startPos.y)<comfortZoneHorizontalSwipe)
					if (gestureVelocity > minSwipeDistance)
					if (Mathf.Sign(t.position.x-startPos.x) > 0)
					if (!moving)
			
						{moving = true; updateSwipe ( true   );}
						
                break;
				  
        }
    }}}
	/// <summary>
	/// Main sets minSwipeDistance to 50. Start leaves it alone, so otherwise the inspector value
	/// applies.
	/// </summary>
	public void Main () {minSwipeDistance = 50;}
}
