/*
 * When an object named "sword 1…" enters the trigger, it plays two sounds, spawns blood and plays
 * the archer's "die" clip. It also lowers startport.archerno and removes the archer three seconds
 * later.
 */
using UnityEngine;

public class shiphit : MonoBehaviour {
	
	public Transform archer;
	public Transform blood;
	public AudioClip cry;
	public AudioClip cutflesh;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider o){
		
		if (o.name.StartsWith("sword 1"))
		{
		

			GetComponent<AudioSource>().PlayOneShot(cry);
			GetComponent<AudioSource>().PlayOneShot(cutflesh);
			Instantiate (blood,transform.position,Quaternion.identity);

			
			archer.transform.GetComponent<Animation>().Play("die");
			// Removing the collider keeps further sword contacts from counting this archer again.
			Destroy(GetComponent<Collider>());
			startport.archerno--;

			Destroy(archer.gameObject,3);
		}
		
	}
}
