/*
 * Leads the player along the waypoints in pos, one leg per contact. A contact from an object named
 * "Achilles…" while idle hides part, plays "run" and glides to the next waypoint over 10 seconds.
 * Ten seconds later sp faces the following waypoint, shows part again and plays "stand", allowing
 * the next contact. Past the last waypoint, further contacts do nothing.
 */
using UnityEngine;
using System.Collections;

public class spirit : MonoBehaviour {
	
	public Vector3[] pos;
	public int count;
	public GameObject part;
	public Transform go;
	public bool running;
	
	
	
	
	void Start () {
		running = false;
		count=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// i grows by deltaTime/time each frame, for example about 0.0017 per frame for time 10 at 60
	/// fps. Lerp clamps i above 1, so the last frame lands exactly on endPos.
	/// </summary>
	IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0;
		float rate = 1/time;
		while (i < 1) {
			
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	void OnTriggerEnter (Collider o){
		
		if (o.name.StartsWith("Achilles") && !running && count<pos.Length)
		{
			running = true;
			part.active=false;
			transform.GetComponent<Animation>().CrossFade("run");
			StartCoroutine(jumpObject(transform,transform.position, pos[count], 10));
			// A temporary instance of go gives LookAt a Transform at the waypoint, and it is
			// destroyed right after.
			Transform tempo = Instantiate (go,pos[count],Quaternion.identity);
			transform.LookAt(tempo);
			count++;
			Destroy (tempo.gameObject);
			
			StartCoroutine(sp());
		}
	}
	
	IEnumerator sp ()
	{
		// Matching the 10-second glide, this runs as the leg ends.
		yield return new WaitForSeconds(10);
		if(count<pos.Length){
			Transform tempo = Instantiate (go,pos[count],Quaternion.identity);
			
			transform.LookAt(tempo);
			Destroy (tempo.gameObject);
		}
		running = false;
		part.active=true;
		transform.GetComponent<Animation>().CrossFade("stand");
	}
	
}
