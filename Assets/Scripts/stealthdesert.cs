/*
 * On touching an object named special, plays s1 and clearing, increments displaydesert.sno, then
 * destroys that object.
 */
using UnityEngine;

public class stealthdesert : MonoBehaviour {

    public AudioClip s1;

	public Transform plane;

	void	 OnTriggerEnter(Collider o){
		if (o.name == "special") {
			GetComponent<AudioSource> ().PlayOneShot (s1);
			plane.GetComponent<Animation> ().Play ("clearing");
			displaydesert.sno++;
			Debug.Log ("" + displaydesert.ono);
			Destroy (o.gameObject);

		}
	}
}
