/*
 * Runs a jump-and-fall sequence as a state machine on the static p and np. While p is 0 it waits
 * for a touch; at 1 it falls at speed while tilt steers sideways; at 2 it falls without steering.
 * When p and np are both 3, stop plays the landing and then sets p to 100. np keeps each step from
 * repeating on later frames.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fly : MonoBehaviour
{
	public Transform lady;
	public Transform player;
	
	[System.NonSerialized]
	public static int p;
	[System.NonSerialized]
	public static int np;
	
	[System.NonSerialized]
	public static float speed;
	
	[System.NonSerialized]
	public static bool minus;
	
	public Transform clear;
	public Transform cam;
	public Transform cam2;
	
	public GameObject smoke;
	public GameObject splash;
	
	public bool pv;
	
	public void Start (){
		p = 0;
		np = 0;
		speed = 100;
		minus =false;
		pv = true;
	}
	public IEnumerator hey (){
		yield return new WaitForSeconds(0.5f);
		np = 0;
	}
	/// <summary>
	/// Vector3.Lerp clamps its t, so when i overshoots 1 on the last frame the transform still ends
	/// at endPos.
	/// </summary>
	public IEnumerator jumpObject ( Transform thisTransform  ,  Vector3 startPos  ,  Vector3 endPos  ,  float time  ){
		float i = 0.0f;
		float rate = 1.0f/time;
		while (i < 1.0f) {
		i += Time.deltaTime * rate;
		thisTransform.position = Vector3.Lerp(startPos, endPos, i);
		yield return null;
		}
	}
	public IEnumerator stop (){
		cam.gameObject.active = false;
		cam2.gameObject.active = true;
		cam2.GetComponent<Animation>().Play("camc");
		clear.GetComponent<Animation>().Play("clearing");
		// WaitForSeconds uses scaled time, so at a timeScale of 0.6 this pause lasts about 1.05
		// real seconds.
		yield return new WaitForSeconds(0.63f);
		lady.GetComponent<Animation>().CrossFade("LANDING");
		lady.GetComponent<Animation>().CrossFadeQueued("IDDLE 2");
		lady.GetComponent<Animation>().CrossFadeQueued("IDDLE");
		Instantiate(splash,lady.position,Quaternion.identity);
		Destroy(smoke);
		transform.localPosition = new Vector3(-427.6983f,-5166,-57.53877f);
		yield return new WaitForSeconds(2);
		p = 100;
		Time.timeScale = 1;
	}
	public void  Update (){
		if(p == 0 && np == 0){
			speed = 100;
			cam.GetComponent<Animation>().Play("camfly2");
			lady.GetComponent<Animation>().CrossFadeQueued("IDDLE 2");
			np = 1;
			pv = true;
		}
		if(Input.touchCount > 0 && p == 0){
			lady.GetComponent<Animation>().CrossFade("JUMP");
			cam.GetComponent<Animation>().Play("camfly");
			lady.GetComponent<Animation>().CrossFadeQueued("STAY ON AIR");
			p = 1;
			np = 1;
		}
		if(p == 1){
			if(np == 1){
				if(pv){
					// pv lets hey start only once; half a second later hey sets np to 0, which
					// opens the steering branch below.
					StartCoroutine(hey());
				}
				pv = false;
			}else{
				// Tilt is inverted, rounded to hundredths, clamped to ±0.5 and scaled by 200: an
				// acceleration.x of -0.3 gives a target x of 60, which the player approaches by
				// 10% each frame.
				var ax = Mathf.Round(-Input.acceleration.x*100)/100;
				if(ax > 0.5f){
					ax = 0.5f;
				}else if(ax < -0.5f){
					ax = -0.5f;
				}
				player.transform.Translate(Vector3.down * Time.deltaTime * speed);
				player.transform.position = Vector3.Lerp(player.transform.position, new Vector3(ax * 200,player.transform.position.y,player.transform.position.z), 0.1f);
			}
		}
		if(p == 2){
			player.transform.Translate(Vector3.down * Time.deltaTime * speed);
		}
		if(minus){
			if(!(speed <= 0)){
				speed -= 0.1f;
			}
		}
		if(p == 3 && np == 3){
			Time.timeScale = 0.6f;
			StartCoroutine(stop());
			np = 4;
			p = 45;
		}
	}
}
