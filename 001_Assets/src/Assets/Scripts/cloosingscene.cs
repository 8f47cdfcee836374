using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class cloosingscene : MonoBehaviour
{
    public Transform cam;
    public Transform achilies;
    public Transform plane;
    public Transform pelvis;
    public Transform wolf;
    public Transform blood;

    public static int i;

    public virtual  IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
		float i= 0;
		float rate= 1f/time;
		
		while (i < 1f) {
			i += Time.deltaTime*rate;
			thisTransform.position  = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual  IEnumerator Start (){
		plane.GetComponent<Animation>().Play ("clearing");
		
		yield return new WaitForSeconds(2);
		
		cam.GetComponent<Animation>().Play ("cs");
		
		yield return new WaitForSeconds(4);
		
		achilies.GetComponent<Animation>().CrossFade ("coverMoveL");
		StartCoroutine(jumpObject(achilies.transform, achilies.transform.position, new Vector3(achilies.transform.position.x+7.5f, achilies.transform.position.y, achilies.transform.position.z), 10f));
		
		
		yield return new WaitForSeconds(10);
		achilies.GetComponent<Animation>().CrossFade ("coverLookL_in");
		achilies.GetComponent<Animation>().CrossFadeQueued ("coverLookL_out");
		
		achilies.GetComponent<Animation>().CrossFadeQueued ("coveridle");
		
		
		yield return new WaitForSeconds(1.5f);
		
		
		plane.GetComponent<Animation>().Play ("clearing");
		cam.parent= pelvis;
		
		cam.localRotation = Quaternion.Euler (285, 90, 0);
		
		cam.localPosition = new Vector3(-0.8f, -0.8f, 0);
		
		
		yield return new WaitForSeconds(1);
		
		achilies.GetComponent<Animation>().CrossFade ("uncover");
		
		
		yield return new WaitForSeconds(0.5f);
		
		
		
		achilies.LookAt(wolf);
		
		
		cam.parent= achilies;
		
		cam.localRotation = Quaternion.Euler (5, 0, 0);
		cam.localPosition = new Vector3(0f, 1.7f, -0.5f);
		
		
		achilies.GetComponent<Animation>().CrossFade ("run01");
		
		StartCoroutine(jumpObject(achilies.transform, achilies.transform.position, new Vector3(achilies.transform.position.x+18.3f, achilies.transform.position.y, achilies.transform.position.z+9.6f), 4f));
		
		
		
		
		yield return new WaitForSeconds(4);
		
		achilies.GetComponent<Animation>()["attackcross00"].speed = (1.5f);
		
		achilies.GetComponent<Animation>().CrossFade ("attackcross00");
		
		
		yield return new WaitForSeconds(1);
		
		
		
		Instantiate(blood, new Vector3(wolf.transform.position.x, wolf.transform.position.y+3, wolf.transform.position.z), Quaternion.identity);
		
		Destroy(wolf.gameObject);
		
		i= 1;
	}
	
	
	
	public virtual  void Update (){
	}
	
	public virtual  void Main (){
	}
}
