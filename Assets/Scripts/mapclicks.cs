/*
 * Runs the menu scene by switching between start, home, credit and level-select views. Screen
 * flags and panel objects are changed together, and the camera is raised to home height or lowered
 * to level height to match. Start picks the first view from the static credits and ltl flags, then
 * enables input half a second later. On the level view, Update raycasts a single touch and
 * remembers which level button the touch began on. It cancels that choice if the camera moves too
 * far; a touch ending on the same button stores the level in ltl and loads the loading scene.
 * Escape returns to the home view.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]
public class mapclicks : MonoBehaviour {
	private Ray ray;
	public RaycastHit hit;
	/// <summary>
	/// Level number parsed from the button a touch began on; 0 means no level tap is pending.
	/// </summary>
	public int bno;
	public Transform cam;
	public Animation camanim;
	/// <summary>
	/// Camera z at touch start and at touch move or end; their difference decides whether a touch
	/// counts as a tap or a drag.
	/// </summary>
	public float startpos, endpos;
	/// <summary>
	/// Last level chosen. It is static, so it keeps its value across scene loads, and a nonzero
	/// value makes Start open level select directly.
	/// </summary>
	public static int ltl;
	public AudioClip ssword,slevel,stap;
	public GameObject startScreen;
	public GameObject homeScreen;
	public GameObject creditScreen;
	public bool ready , startscreen, homescreen, levelscreen;
	public static bool prophasy , credits;
	public int clearance;
	public GameObject[] levels;
	public int i;
	public int prophecy;
	/// <summary>
	/// Largest camera z travel, as a fraction of screen width, that still counts as a tap.
	/// </summary>
	public float dist;
	public float width;
	public GameObject cont, ads;
	public IEnumerator Start(){
		bno=0;
		levels[1].active=true;
		levels[2].active=true;
		var curpos= cam.position;
		curpos.y = 1.5f;
		cam.position = curpos;
		dist=0.0001f;
		width = Screen.width;
		Debug.Log("width="+width);
		// A set credits flag opens the credit screen once and is cleared, so the next load of this
		// scene does not show it again.
		if(credits){
			credits=false;
			creditScreen.active=true;
			homeScreen.active=false;
			startscreen=true;
			homescreen=false;
			levelscreen=false;
		}
		else if(ltl==0){
			startScreen.active=true;
			homeScreen.active=false;
			startscreen=true;
			homescreen=false;
			levelscreen=false;
			camhome();
		}
		else {
			// Returning from a level skips the menus and goes straight to level select, with ads
			// hidden.
			startScreen.active=false;
			homeScreen.active=false;
			startscreen=false;
			homescreen=false;
			levelscreen=true;
			camlevel();
			ads.active=false;
		}
		// Touches are ignored until ready is set after this half-second wait.
		yield return new WaitForSeconds(0.5f);
		ready = true;
	}
	/// <summary>
	/// Button handler that leaves the start or credit screen for the home view.
	/// </summary>
	public void start(){
		Debug.Log("start");
		startscreen=false;
		homescreen=true;
		levelscreen=false;
		camhome();
		startScreen.active=false;
		creditScreen.active=false;
		homeScreen.active=true;
		GetComponent<AudioSource>().PlayOneShot(stap);
	}
	public void creditshow(){
		Debug.Log("creditshow");
		GetComponent<AudioSource>().PlayOneShot(stap);
		startscreen=false;
		homescreen=false;
		levelscreen=false;
		creditScreen.active=true;
		startScreen.active=false;
		homeScreen.active=false;
	}	
	public void continuegame(){
		GetComponent<AudioSource>().PlayOneShot(stap);
		startscreen=false;
		homescreen=false;
		levelscreen=true;
		Debug.Log("continuegame");
		camlevel();
		startScreen.active=false;
		homeScreen.active=false;
		creditScreen.active=false;
	}
	public void newgame(){
		Debug.Log("newgame");
		GetComponent<AudioSource>().PlayOneShot(stap);
		// Clears the saved completed and prophecy values before showing level select.
		PlayerPrefs.SetInt("completed",0);
		PlayerPrefs.SetInt("prophecy",0);
		camlevel();
		startscreen=false;
		homescreen=false;
		levelscreen=true;
		startScreen.active=false;
		homeScreen.active=false;
		creditScreen.active=false;
	}
	public void rate(){
		GetComponent<AudioSource>().PlayOneShot(stap);
		Application.OpenURL("market://details?id=com.example.app");
		Debug.Log("rate");
	}
	public void exit(){
		Debug.Log("exit");
		GetComponent<AudioSource>().PlayOneShot(stap);
		Application.Quit();
	}
	public void Update () {
		// Only a single touch is handled, and only once ready is set; in any other case the Escape
		// branch below can run.
		if(Input.touchCount==1 && ready){
			ray =Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if(Physics.Raycast(ray,out hit)){
				if(levelscreen){
					Debug.Log(""+hit.transform.name);
					// Only the character after L is parsed, so L3 gives bno 3 and L10 gives 1. An
					// L-prefixed name without a digit in second place makes int.Parse or Substring
					// throw.
					if(Input.GetTouch(0).phase==TouchPhase.Began && hit.transform.name.StartsWith("L")){
						bno=int.Parse(hit.transform.name.Substring(1,1));
						startpos= cam.transform.position.z;
					}
					// A drag cancels the pending tap. With width 1080 and dist 0.0001, camera
					// travel of more than 0.108 sets bno back to 0.
					if(Input.GetTouch(0).phase==TouchPhase.Moved && bno>0){
						endpos = cam.transform.position.z;
						Debug.Log("fraction = "+ Mathf.Abs(endpos-startpos)/width);
						if(Mathf.Abs(endpos-startpos)/width >dist){
							bno=0;
						}
					}
					// A touch ending on Ln loads level n only if it began on that same button and
					// the camera moved less than dist times width.
					if(hit.transform.name=="L1"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==1){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=1;
								Debug.Log("ltl set to 1");
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L2"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==2){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=2;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L3"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==3){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=3;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L4"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==4){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=4;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L5"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==5){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=5;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L6"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==6){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=6;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L7"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==7){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=7;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L8"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==8){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=8;
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L9"){
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==9){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=9;
								Debug.Log("set to 9");
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
					if(hit.transform.name=="L10"){
						// L10 compares against 1 because the single-digit parse above turns L10
						// into bno 1.
						if(Input.GetTouch(0).phase==TouchPhase.Ended && bno==1){
							endpos = cam.transform.position.z;
							if(Mathf.Abs(endpos-startpos)/width <dist ){
								ltl=10;
								Debug.Log("set to 10");
								GetComponent<AudioSource>().PlayOneShot(ssword);
								StartCoroutine(loadlevel());
							}
						}
					}
				}
			}
		}
		else if(Input.GetKeyDown(KeyCode.Escape)&&!homescreen){
			// When the home view is not already showing, Escape returns to it from any other view.
			camhome();
			homeScreen.active=true;
			startScreen.active=false;
			creditScreen.active=false;
			startscreen=false;
			homescreen=true;
			levelscreen=false;
			GetComponent<AudioSource>().PlayOneShot(stap);
		}
	}
	/// <summary>
	/// Waits half a second after the tap sound starts, then hands the chosen level to load.a and
	/// loads the scene named 0loading.
	/// </summary>
	public IEnumerator loadlevel(){
		yield return new WaitForSeconds(0.5f);
		load.a=ltl;
		Application.LoadLevel("0loading");
	}
	/// <summary>
	/// Raises the camera to home height and plays the homecam animation. The continue button shows
	/// only when the saved completed count is above 0.
	/// </summary>
	public void camhome(){
		var curpos= cam.position;
		curpos.y = 40;
		cam.position = curpos;
		camanimation();
		if(PlayerPrefs.GetInt("completed")>0)
			cont.active=true;
		else
			cont.active=false;
		Debug.Log(PlayerPrefs.GetInt("completed"));
	}
	/// <summary>
	/// Refreshes the level buttons, stops the home camera animation and drops the camera to
	/// level-select height 1.5.
	/// </summary>
	public void camlevel(){
		setlevels();
		camanim.Stop();
		var curpos= cam.position;
		curpos.y = 1.5f;
		cam.position = curpos;
		GetComponent<AudioSource>().PlayOneShot(slevel);
	}
	public void camanimation(){
		camanim.Play("homecam");
	}
	/// <summary>
	/// Lights level buttons 2 up to clearance and leaves the rest visible but unlit. levels must
	/// hold at least 11 entries, and each level from 2 to 10 needs a child named spot light;
	/// otherwise Find returns null and the next access throws.
	/// </summary>
	public void setlevels(){
		Debug.Log("setlevels");
		clearance =PlayerPrefs.GetInt("completed") + 1	;
		clearance=10;
		prophecy =PlayerPrefs.GetInt("prophecy");
		prophecy=1;
		if(prophecy == 1){
			// The i != 11 check stops at index 10 even if clearance is larger; with clearance 10,
			// levels 2 to 10 are lit and the next loop does nothing.
			for (i=2;i<=clearance && i!=11 ;  i++) {
				Debug.Log("on" + i); 
				levels[i].active=true;
				levels[i].transform.Find("spot light").gameObject.active=true;
			}
			// With clearance 4, levels 5 to 10 stay active but unlit; the i > 1 check skips index
			// 1 when clearance is 0.
			for (i=clearance+1;i<=10;i++)
				if(i>1){
					Debug.Log("off" + i);
					levels[i].active=true;
					levels[i].transform.Find("spot light").gameObject.active=false;
				}
		}else{
			// This branch hides levels 3 to 10. Level 2 is shown unlit when clearance is 1, and
			// its spot light is turned on when clearance is 2.
			for (i=0;i<=10;i++){
				if (i>2){ 
					Debug.Log("poff" + i) ; 
					levels[i].active=false;
				}
				else{
					if(i==1  && clearance==1){
						levels[2].active=true;
						levels[2].transform.Find("spot light").gameObject.active=false;
					}
					else if(i==2  && clearance==2){
						levels[2].transform.Find("spot light").gameObject.active=true;
					}
				}
			}
		}
	}
	
}
