/*
 * While no touch is on screen, eases the local rotation back toward Euler (270, 0, 0) each frame.
 */
using UnityEngine;

public class rotateboat : MonoBehaviour {
	
	
	void Start () {
		
	}

	void Update () {

	if(Input.touchCount==0)
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(270, 0, 0), Time.deltaTime);
		
	}	
}
