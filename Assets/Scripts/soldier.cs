/*
 * Moves this object forward along its own facing at 10 units per second.
 */
using UnityEngine;

public class soldier : MonoBehaviour {
	
	
	void Start () {
		
	}
	
	void Update () {
	
		transform.Translate (Vector3.forward * Time.deltaTime* 10);
	}
}
