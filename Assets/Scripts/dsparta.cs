/*
 * Moves a charging soldier forward at speed each frame. Touching the player's "Bip01 Pelvis" stops
 * it into an attack, unless the player is playing "attack 4". When dstart.pos becomes 2, a soldier
 * that has not attacked halts once and idles.
 */
using System;
using UnityEngine;

[Serializable]
public class dsparta : MonoBehaviour
{

	public int speed;
	public bool once;
	public bool me;
	public Transform player;

	void Start()
	{
		once=true;
		me=false;
		transform.GetComponent<Animation>().CrossFade("charge");

	}
	void OnTriggerEnter(Collider o)
	{

		if(o.transform.name.StartsWith("Bip01 Pelvis") && !player.transform.GetComponent<Animation>().IsPlaying("attack 4"))
		{
			speed=0;
			me=true;
			transform.GetComponent<Animation>().CrossFade("attack");
			transform.GetComponent<Animation>().CrossFadeQueued("idle");
		}

	}

	void Update()
	{

		if(dstart.pos==2 && once && !me)
		{
			speed=0;
			once=false;
			transform.GetComponent<Animation>().CrossFade("idle");
		}
		transform.Translate(Vector3.forward*Time.deltaTime*speed);
	}
}
