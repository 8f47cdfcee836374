/*
 * Destroys its object when dstart.pos is 0, or when the player is more than 10 units past it in z.
 */
using UnityEngine;
[System.Serializable]
public class destroy : MonoBehaviour {
    public Transform player;
    void  Start (){}
    void  Update (){
		if (dstart.pos==0)
		Destroy(gameObject);
	if (player.transform.position.z>transform.position.z+10)
	Destroy(gameObject);
	}
	public void Main () {}
}
