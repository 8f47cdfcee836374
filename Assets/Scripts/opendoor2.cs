/*
 * When the collider named "stop" enters this trigger and ono equals startassassin.ono, both door
 * halves play their opening clips and the "horse" level loads, only once. If ono is higher, t is
 * shown while "stop" stays inside.
 */
using UnityEngine;

public class opendoor2 : MonoBehaviour {

	public int ono;
	public bool once;
	public Transform left;
	public Transform right;
	public GameObject t;

	void Start()
	{
		once=true;
	}
	

	void OnTriggerEnter(Collider o)
	{
		if (o.name == "stop" &&  ono==startassassin.ono && once==true)
		{
			once=false;
			left.transform.GetComponent<Animation>().Play("leftdoor");
			right.transform.GetComponent<Animation>().Play("rightdoor");
			Application.LoadLevel("horse");
		}
		else if(o.name == "stop" && ono>startassassin.ono)
		{
			t.active=true;
		}
	}
	void OnTriggerExit(Collider o)
	{
		if (o.name == "stop" && ono>startassassin.ono)
		{
			t.active=false;
		}

	}
	void Update () {

	}
}
