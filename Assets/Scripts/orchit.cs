/*
 * On a hit by an object named "dagger…", removes the dagger, plays two sounds, spawns blood, plays
 * the archer's "die" clip, then strips this object's collider and rigidbody.
 */
using UnityEngine;

public class orchit : MonoBehaviour {
	
	public Transform archer;
	public Transform blood;
	public AudioClip cry;
	public AudioClip cutflesh;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider o){
		
		if (o.name.StartsWith("dagger"))
		{
			Destroy(o.gameObject);
			GetComponent<AudioSource>().PlayOneShot(cry);
			GetComponent<AudioSource>().PlayOneShot(cutflesh);
			Instantiate (blood,transform.position,Quaternion.identity);
			
			archer.transform.GetComponent<Animation>().Play("die");
			Destroy(GetComponent<Collider>());
			Destroy(GetComponent<Collider>());
			Destroy(GetComponent<Rigidbody>());
			
			// Each kill adds one to startwater.ono.
			startwater.ono++;
			
			// The three-second delay lets "die" play before the archer is removed.
			Destroy(archer.gameObject, 3);
		}
		
	}
}
