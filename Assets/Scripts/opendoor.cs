/*
 * Opens this door pair once when the stop collider enters and ono equals startassassin.ono. For a
 * larger ono, it shows t while that collider stays inside and hides it on exit.
 */
using UnityEngine;

public class opendoor : MonoBehaviour {
	public int ono;
	public bool once;
	public Transform left;
	public Transform right;
	public GameObject t;
	public void Start () {
		once=true;
	}
	
	public void OnTriggerEnter(Collider o){
		if(o.name== "stop" && ono == startassassin.ono && once){
			once=false;
			left.transform.GetComponent<Animation>().Play("leftdoor");
			right.transform.GetComponent<Animation>().Play("rightdoor");
		}
		else if(o.name== "stop" && ono > startassassin.ono){
			t.active=true;
		}
	}
	public void OnTriggerExit(Collider o){
		if(o.name== "stop" && ono > startassassin.ono){
			t.active=false;
		}
	}
	public void Update () {
		
	}
}
