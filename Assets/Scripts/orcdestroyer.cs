/*
 * Destroys this object when starthorse.pos is 0, or once the player is over 10 units past it on z.
 */
using UnityEngine;

public class orcdestroyer : MonoBehaviour {
	public Transform player;
	void Start () {
	
	}
	void Update () {
		if(starthorse.pos==0)
		Destroy(gameObject);
		if (player.transform.position.z > transform.position.z+10)
		{
			// Objects at z exactly 0 are skipped here.
			if(transform.position.z!=0)
			{
				obstacle.arrow=true;
			Destroy(gameObject);
			}
		}
	}
}
