/*
 * Plays a scripted volley for a horse archer. After waiting aa seconds it runs the attack clip
 * three times, and each time, 1.5 seconds in, it plays the attached audio source and spawns an
 * active copy of the arrow template. Start, one and two form a coroutine chain in which each
 * starts the next, so with aa = 2 the arrows appear at 3.5, 6 and 8.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class archerhorse : MonoBehaviour 
{
	public Transform arrow;
	
	
	public int aa;

	public IEnumerator Start()
	{
		yield return new WaitForSeconds(aa);
		transform.GetComponent<Animation>().CrossFade("attack");
		transform.GetComponent<Animation>().CrossFadeQueued("idle");
		yield return new WaitForSeconds(1.500000f);
		GetComponent<AudioSource>().Play();
		// Instantiate copies the template's active state, so the clone is switched on explicitly
		// on the next line.
		var arrow1 = Instantiate(arrow, arrow.transform.position, arrow.transform.rotation);
		arrow1.gameObject.active=true;	
		StartCoroutine(one());
	}
	
	public IEnumerator one()
	{
		yield return new WaitForSeconds(1);
		transform.GetComponent<Animation>().CrossFade("attack");
		transform.GetComponent<Animation>().CrossFadeQueued("idle");
		yield return new WaitForSeconds(1.500000f);
		GetComponent<AudioSource>().Play();
		var arrow2 = Instantiate(arrow, arrow.transform.position, arrow.transform.rotation);
		arrow2.gameObject.active=true;	
		StartCoroutine(two());
	}	
	
	public IEnumerator two()
	{
		yield return new WaitForSeconds(1);
		transform.GetComponent<Animation>().CrossFade("attack");
		transform.GetComponent<Animation>().CrossFadeQueued("idle");
		yield return new WaitForSeconds(1.500000f);
		GetComponent<AudioSource>().Play();
		var arrow4 = Instantiate(arrow, arrow.transform.position, arrow.transform.rotation);
		arrow4.gameObject.active=true;	
	}
	
	
	public void Update()
	{
	}
}
