/*
 * Aims at head and flies at 70 units per second. It is destroyed after six seconds or on entering
 * any object whose name starts with pf_build.
 */
using UnityEngine;

[System.Serializable]
public class arrowport : MonoBehaviour 
{
	public Transform head;

	
	public void Start()
	{
		transform.LookAt(head);
		Destroy(gameObject,6);
	}
	
	public void OnTriggerEnter(Collider o)
	{
		if ((o.transform.name.StartsWith("pf_build")))
		{
			Destroy(gameObject);
		}	
	}
	
	public void Update()
	{
		transform.Translate((Vector3.forward*Time.deltaTime*70));
	}
}
