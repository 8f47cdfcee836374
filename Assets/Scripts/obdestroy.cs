/*
 * Destroys this object when starthorse.pos is 0, or once the player passes 10 units beyond it,
 * unless it sits at z 0.
 */
using UnityEngine;

public class obdestroy : MonoBehaviour {
	public Transform player;

	public void Start () {
	
	}
	
	public void Update () {
		if(starthorse.pos==0){
			Destroy(this.gameObject);
		}
		if( player.transform.position.z > transform.position.z+10 && transform.position.z!=0){
			Destroy(this.gameObject);
		}
	}
}
