/*
 * Holds no at 0 for five seconds, then sets it to a random 1 to 4, since the int upper bound is
 * excluded.
 */
using UnityEngine;
using System.Collections;

public class orchfight : MonoBehaviour {
	
	public static int no;
	
	IEnumerator Start () {
		
		no = 0;
		yield return new WaitForSeconds(5);
		no = Random.Range (1,5);
		
	}
	
	void Update () {
		
	}
}
