/*
 * Moves the object forward only while the screen is untouched. Speed drops by 0.01 each frame, and
 * a touch once it reaches zero resets it to 5.
 */
using UnityEngine;

public class moveboat : MonoBehaviour {
	public float speed;
	public void Start () {
		speed=5;
	}
	
	public void Update () {
		if(Input.touchCount>0 && speed<=0){
			speed=5;
		}
		if(Input.touchCount==0)
			transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if(speed>0)
			speed-=0.01f;
	}
}
