/*
 * Keeps mi hidden while dragon idles, then repeats a ten-second cycle: after 7 seconds mi shows
 * for 3 seconds and is hidden again, and fire2 starts a fresh firef.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fire : MonoBehaviour
{
	public Transform mi;
	public Transform dragon;
	public void Awake () {
		mi.gameObject.active = false;
		dragon.GetComponent<Animation>().CrossFade("idle");
		StartCoroutine(firef());
	}
	public IEnumerator firef (){
		Debug.Log("ll");
		yield return new WaitForSeconds(7);
		Debug.Log("ll");
		mi.gameObject.active = true;
		yield return new WaitForSeconds(3);
		mi.gameObject.active = false;
		fire2();
	}
	public void  fire2 (){
		StartCoroutine(firef());
	}
}
