/*
 * An arrow that flies toward the assassin at speed 40 while parented to player. On hitting "Bip01
 * Pelvis" during starthorse.pos 1 it sets starthorse pos and npos to 2, slows time to 0.5, and
 * plays the hs clip and the camera animations. It then sticks into the assassin with the same
 * local pose as elven.
 */
using System;
using UnityEngine;

[Serializable]
public class elven2 : MonoBehaviour
{

	public float speed=40.0f;
	public	Transform assassin;
	public	Transform assassinman;
	public	Transform player;
	public	Transform blood;
	public	Transform horse;
	public	GameObject trail;
	public	GameObject cam;
	public	GameObject cam2;
	public float px;
	public AudioClip hs;

	void Start()
	{
		transform.LookAt(assassin);
		transform.parent=player;
		px=transform.position.x;
		speed=40.0f;
	}

	void OnTriggerEnter(Collider o)
	{
		if(o.transform.name=="Bip01 Pelvis" && starthorse.pos==1 && !assassinman.transform.GetComponent<Animation>().IsPlaying("H_Warlock_death_with_Horse"))
		{
			
			speed=0.0f;
			Debug.Log("speed "+speed);
			Time.timeScale=0.5f;
			cam.transform.GetComponent<Animation>().Play("roundhorse");
			cam2.transform.GetComponent<Animation>().Play("camhorse");
			starthorse.pos=2;
			starthorse.npos=2;
			transform.parent=assassin;
			transform.localRotation=Quaternion.Euler(0.000006371412f,80.36028f,0.000007358168f);
			transform.localPosition=new Vector3(-0.184f,0.091f,-0.031f);
			transform.localScale=new Vector3(0.08508014f,0.08508014f,0.08508014f);
			trail.active=false;
			
			GetComponent<AudioSource>().PlayOneShot(hs);
			GetComponent<BoxCollider>().enabled=false;
			Instantiate(blood,assassin.transform.position,Quaternion.identity);
			assassinman.transform.GetComponent<Animation>().CrossFade("H_Warlock_Getting_Hit");
			horse.transform.GetComponent<Animation>().CrossFade("horse_Idle");
			assassinman.transform.GetComponent<Animation>().CrossFadeQueued("H_Warlock_Death");
			
			
		}
	}

	void Update()
	{

		transform.Translate(Vector3.forward*Time.deltaTime*speed);
		// The x lock runs only while flying, undoing any drift over 0.1 units per frame. After a
		// hit speed is 0, so the stuck arrow follows the assassin freely.
		if(speed>0)
		{
			if(px-transform.position.x>0.1f || px-transform.position.x<-0.1f)
			{
				Vector3 p1=transform.position;
				p1.x=px;
				transform.position=p1;
				
			}
		}
		px=transform.position.x;
	}
}
