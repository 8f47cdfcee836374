/*
 * Flies a projectile at head and resolves its hits by collider name. Water spawns a splash and
 * plays splashsound, and a boat or terrain plays hitsoundboat. Either way the arrow is hidden and
 * stopped.
 */
using UnityEngine;


[System.Serializable]
public class arrow : MonoBehaviour 
{
	public Transform head;
	public AudioClip splashsound;
	public AudioClip hitsoundboat;
	public Transform splash;
	public Transform arrowrender;
	public int speed;

	
	public void Start()
	{
		transform.LookAt(head);
		// The six-second timer is what removes the object, so a hidden arrow stays alive long
		// enough for its hit sound to play.
		Destroy(gameObject,6);
		speed=150;
	}
	
	public void Update()
	{
		transform.Translate((Vector3.forward*Time.deltaTime*speed));
	}
	
	public void OnTriggerEnter(Collider o)
	{
		Debug.Log((string.Empty+o.name));
		if ((o.name.StartsWith("Nighttime Simple Water")))
		{
			Instantiate(splash, transform.position, Quaternion.identity);
			GetComponent<AudioSource>().PlayOneShot(splashsound);
			arrowrender.GetComponent<Renderer>().enabled=false;
			speed=0;
		}
		if ((o.name.StartsWith("boat") || o.name.StartsWith("terrain")))
		{
			GetComponent<AudioSource>().PlayOneShot(hitsoundboat);
			arrowrender.GetComponent<Renderer>().enabled=false;
			speed=0;
		}
	}
}
