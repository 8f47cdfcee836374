/*
 * While the shared go flag is true, this object faces target and moves sideways at 20 units per
 * second. A coroutine started on the first Update clears go after a random 6 to 9 seconds.
 */
using UnityEngine;
using System.Collections;

public class rotate : MonoBehaviour {

	public Transform  target;
	public Transform  dragon;
	public Transform  big;
	public bool once;
	public static bool go;

	void Start () {

		once=true;
		go=true;
	}

	IEnumerator attack(){
		int r = Random.Range(6,10);
		yield return new WaitForSeconds(r);
		// go is static, so this stops movement for every rotate instance.
		go=false;
	}


	void Update () {
		if(go)
		{transform.LookAt(target);
			transform.Translate(Vector3.right * 20 * Time.deltaTime);
		}
		if(once)
		{
			StartCoroutine(attack());
			once=false;
		}
	}
}
