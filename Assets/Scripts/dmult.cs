/*
 * Drives level progress from trigger markers. Touching a next marker raises dstart.speed up to 20,
 * removes the passed segment, and spawns the next one 80 units further on, or the end segment tend
 * from z 1600. deleteob markers are destroyed and lower dobstacle.ono. A walk marker starts the
 * ending: the king walks 10 units over 6 seconds, speed drops to 3, and three seconds later
 * dstart.pos becomes 5 and victory screens follow two seconds after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
[System.Serializable]
public class dmult : MonoBehaviour {
    public int tgap;
    public Transform t;
    public Transform tend;
    public Transform king;
    public Transform clear;
    public Transform player;	
    public bool once;
	public GameObject gameover;
	public GameObject victory;
	public GameObject hicon;
	
    void  Start (){}
	
	IEnumerator gv () {
		  // Saves level 9 as unlocked only if the stored value, which defaults to 1, is lower, so
		  // a higher unlock is kept.
		  if (PlayerPrefs.GetInt ("lock",1 )<9)
		  {menu.lockv = 9;
		  Debug.Log("lockv=9");
		  PlayerPrefs.SetInt("lock",menu.lockv);}
	yield return new WaitForSeconds (2);
		  hicon.gameObject.active = false;
		  gameover.active = true;
		  victory.active = true;
	}
	
	 
	/// <summary>
	/// Moves thisTransform linearly from startPos to endPos over time seconds, one step per frame.
	/// </summary>
	public IEnumerator jumpObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time){
          float i= 0.0f;
          float rate= 1.0f/time;
          while (i < 1.0f) {
              i += Time.deltaTime * rate;
              thisTransform.position = Vector3.Lerp(startPos, endPos, i);
              yield return 0 ;
          }
       }
    void  OnTriggerEnter ( Collider o   ){
		if(o.transform.name.StartsWith("next"))
		{
			if(dstart.speed<20)    dstart.speed ++;
		Transform g = o.transform.parent;
		// A segment sitting at z 0 is deactivated rather than destroyed, and every other segment
		// is destroyed.
		if(g.transform.position.z==0)
		g.gameObject.active = false;
		else Destroy(g.transform.gameObject);
		// tgap starts at 160 and grows by 80 per marker, reaching 1600 after 18 segments. After
		// that, tend is spawned instead, and dobstacle.ono is set to 100 so dobstacle, which
		// spawns only while ono is below 3, stops adding waves.
		if(tgap<1600)
		{
		Transform temp = Instantiate(t, new Vector3(0,0,tgap), Quaternion.identity);
		temp.gameObject.active = true;
		}
			else{
			dobstacle.ono = 100;
		Transform temp = Instantiate(tend, new Vector3(0,0,tgap), Quaternion.identity);
		temp.gameObject.active = true;

			}
		tgap=tgap+80;
		
		}
		if(o.transform.name.StartsWith("deleteob"))
		{
			Destroy(o.transform.gameObject);
			// Lowering the count lets dobstacle spawn another wave.
			dobstacle.ono--;
		}
		if(o.transform.name.StartsWith("walk"))
		{
		dstart.pos = 3;
		// Centres the player in x for the ending while keeping its z.
		player.transform.position = new Vector3(0,0,player.transform.position.z );
		clear.transform.GetComponent<Animation>().CrossFade("clearing");
		king.transform.GetComponent<Animation>().CrossFade("walk");
		StartCoroutine(jumpObject(king.transform, king.transform.position, new Vector3(king.transform.position.x,king.transform.position.y,king.transform.position.z+10), 6));
		dstart.speed = 3;
		// black waits 3 seconds, then starts gv and sets dstart.pos to 5.
		StartCoroutine(black());
		}
	}
      IEnumerator black () {
	      
		 
		  yield return new WaitForSeconds (3);
		  StartCoroutine(gv());
		dstart.pos =5;
	
	  }
	
    void  Update (){
	if (dstart.pos==0){
	    // On reset, the next spawn point returns to 160 and the first segment is armed to spawn
	    // again.
	    tgap=160;
		once = true;
	t.gameObject.active = true;
	}
	if (dstart.pos==1)
	{
	if (once){
		once = false;
	// The first segment appears at z 80 once per run, which is why the next one starts at 160.
	Instantiate(t, new Vector3(0,0,80), Quaternion.identity);
}
	}}
	public void Main () {}
}
