/*
 * Fires an aimed arrow at achilles whenever a fill bar completes. Update grows arrowfillvalue and
 * mirrors it on arrowimage, and shoot turns toward the target, plays the attack clip and spawns
 * the arrow 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class archerpalace : MonoBehaviour 
{
	public Transform achilles;
	public Transform arrow;
	public Transform arrowposition;
	public AudioClip s1;
	public Image arrowimage;
	public float arrowfillvalue=0.000000f;

	public IEnumerator shoot()
	{
		transform.LookAt(achilles);
		transform.GetComponent<Animation>().CrossFade("attack");
		transform.GetComponent<Animation>().CrossFadeQueued("idle");
		yield return new WaitForSeconds(1.200000f);
		GetComponent<AudioSource>().PlayOneShot(s1);
		Instantiate(arrow, arrowposition.transform.position, transform.rotation);
	}
	
	
	
	public void Start()
	{
	}
	
	public void Update()
	{
		if((arrowfillvalue<1)) 
		{
			// This is a fixed per-frame step, so a fill from 0 takes about 1000 frames.
			arrowfillvalue+=0.001000f;
			arrowimage.fillAmount=arrowfillvalue;
		}
		// While startpalace.ono is outside 0 to 8, the full bar waits at 1 and no shot starts.
		if (((arrowfillvalue>=1)&&(startpalace.ono>=0)&&(startpalace.ono<9)))
		{
			arrowfillvalue=0;
			StartCoroutine(shoot())	;
		}
	}
}
