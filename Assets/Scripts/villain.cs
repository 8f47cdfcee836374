/*
 * Runs a one-time cutscene when this object enters the trigger named cutscene. It moves achilies,
 * hides can and touch, and plays the idle and zoom clips; 1.5 seconds later it makes v jump-roll 5
 * units forward over 1.5 seconds. Three seconds after the jump ends, can and touch return and
 * executionar.follow is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class villain : MonoBehaviour
{
	public Transform v;

	public Transform cam;

	public bool once;

	public Transform achilies;

	public Transform stealth;

	public GameObject can;

	public GameObject touch;

	public virtual void Start()
	{
		once = true;
	}

	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		float rate = 1f / time;
		// i grows by deltaTime divided by time each frame, so with time 1.5 it reaches 1 after
		// about 1.5 seconds. The last step may pass 1, which Vector3.Lerp clamps.
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider o)
	{
		if (o.name == "cutscene" && once)
		{
			achilies.transform.position = new Vector3(-5.2f, 0, -50);
			achilies.transform.rotation = Quaternion.Euler(0, 180, 0);
			can.active = false;
			touch.active = false;
			once = false;
			stealth.transform.GetComponent<Animation>().Play("idle1");
			cam.transform.GetComponent<Animation>().Play("zoom");
			yield return new WaitForSeconds(1.5f);
			v.transform.GetComponent<Animation>().Play("jump roll");
			StartCoroutine(jumpObject(v.transform, v.transform.position, new Vector3(v.transform.position.x, v.transform.position.y, v.transform.position.z + 5), 1.5f));
			// The jump coroutine runs alongside this one, and this 4.5 second wait outlasts it by
			// 3 seconds.
			yield return new WaitForSeconds(4.5f);
			can.active = true;
			touch.active = true;
			executionar.follow = true;
			v.transform.GetComponent<Animation>().Play("walk");
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
