/*
 * Reacts to trigger contacts on this object in the jungle level. Objects named as dragon fire cost
 * life unless attackjungle.defence is on, and the life bar and startjungle.lifev drop together.
 * Three named area triggers each start a cutscene, move achiles to a fixed spot, show one of f1 to
 * f3 and one of d, d1 and d2, and are then destroyed. The static camback flag, cleared in Start,
 * makes Update hide duck and sp and play the camera's drag4 clip once each time it is raised.
 */
using System;
using UnityEngine;

[Serializable]
public class stealthjungle : MonoBehaviour
{
	public Transform cam;

	public Transform clear;

	public Transform achiles;

	public Transform touch;

	public Transform lady;

	public AudioClip womancry;

	public Transform d;

	public Transform d1;

	public Transform d2;

	public GameObject sp;

	public GameObject duck;

	public GameObject f1;

	public GameObject f2;

	public GameObject f3;

	[NonSerialized]
	public static bool camback;

	public UnityEngine.UI.Image lifeimage;

	public virtual void Start()
	{
		camback = false;
	}

	public virtual void Update()
	{
		if (camback)
		{
			camback = false;
			duck.active = false;
			sp.active = false;
			cam.gameObject.GetComponent<Animation>().Play("drag4");
		}
	}

	public virtual void OnTriggerEnter(Collider o)
	{
		Debug.Log(string.Empty + o.name);
		if (o.name.StartsWith("01 Dragon Fire"))
		{
			// Fire hits are ignored entirely while attackjungle.defence is true.
			if (!attackjungle.defence)
			{
				GetComponent<AudioSource>().PlayOneShot(womancry);
				// Each hit takes 0.05 from both the bar and startjungle.lifev, so from a full 1 it
				// takes roughly twenty hits to reach zero.
				lifeimage.fillAmount = lifeimage.fillAmount - 0.05f;
				startjungle.lifev -= 0.05f;
				lady.GetComponent<Animation>().CrossFade("DAMAGE HARD");
				lady.GetComponent<Animation>().CrossFadeQueued("IDDLE");
				// A value at or below zero counts as death, and DIE is queued to play after the
				// damage and idle clips.
				if (!(startjungle.lifev > 0))
				{
					startjungle.playerdead = true;
					lady.GetComponent<Animation>().CrossFadeQueued("DIE");
				}
			}
		}
		else if (o.name == "dragonarea")
		{
			f1.active = true;
			clear.GetComponent<Animation>().Play("clearing");
			achiles.transform.position = new Vector3(127, 0, 226);
			achiles.transform.rotation = Quaternion.Euler(0, 180, 0);
			cam.gameObject.GetComponent<Animation>().Play("drag3");
			// Destroying the area trigger means this cutscene can start only once.
			UnityEngine.Object.Destroy(o.gameObject);
			duck.active = true;
			sp.active = true;
			touch.gameObject.active = false;
			d.gameObject.active = true;
		}
		else if (o.name == "dragonareao")
		{
			f2.active = true;
			clear.GetComponent<Animation>().Play("clearing");
			achiles.transform.position = new Vector3(-177, 0, 107);
			achiles.transform.rotation = Quaternion.Euler(0, 180, 0);
			cam.gameObject.GetComponent<Animation>().Play("drag3");
			UnityEngine.Object.Destroy(o.gameObject);
			duck.active = true;
			sp.active = true;
			touch.gameObject.active = false;
			d1.gameObject.active = true;
		}
		else
		{
			// Any other collider name is ignored; this third area plays drag1 and leaves duck, sp
			// and touch unchanged.
			if (!(o.name == "dragonareaf"))
			{
				return;
			}
			f3.active = true;
			clear.GetComponent<Animation>().Play("clearing");
			achiles.transform.position = new Vector3(59, 0, -329);
			achiles.transform.rotation = Quaternion.Euler(0, 180, 0);
			cam.gameObject.GetComponent<Animation>().Play("drag1");
			UnityEngine.Object.Destroy(o.gameObject);
			d2.gameObject.active = true;
		}
	}

	public virtual void Main()
	{
	}
}
