/*
 * Moves a projectile straight along its spawn rotation at 100 units per second for three seconds.
 * Hitting an object named forest or RockBig spawns the matching splash, hides the arrowrender
 * model and stops the arrow.
 */
using UnityEngine;

[System.Serializable]
public class arrowjungle : MonoBehaviour 
{
	public Transform woodsplash;
	public Transform rocksplash;
	public Transform arrowrender;
	public int speed;
	
	public void Start()
	{
		Destroy(gameObject,3);
		speed=100;
	}
	
	public void Update()
	{
		transform.Translate((Vector3.forward*Time.deltaTime*speed));
	}
	
	public void OnTriggerEnter(Collider o)
	{
		
		if ((o.name.StartsWith("forest")))
		{
			Instantiate(woodsplash, transform.position, Quaternion.identity);
			arrowrender.GetComponent<Renderer>().enabled=false;
			speed=0;
		}
		if ((o.name.StartsWith("RockBig")))
		{
			Instantiate(rocksplash, transform.position, Quaternion.identity);
			arrowrender.GetComponent<Renderer>().enabled=false;
			speed=0;
		}				
		
	}
}
