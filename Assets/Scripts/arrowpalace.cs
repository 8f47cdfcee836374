/*
 * Turns to face head, then flies forward at 40 units per second until it is destroyed after six
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class arrowpalace : MonoBehaviour 
{
	public Transform head;
	public int speed;
	
	public void Start()
	{
		transform.LookAt(head);
		Destroy(gameObject,6);
		speed=40;
	}
	
	public void Update()
	{
		transform.Translate((Vector3.forward*Time.deltaTime*speed));	
	}
}
