/*
 * Destroys its object whenever the run is reset, that is, dstart.pos 0.
 */
using UnityEngine;
[System.Serializable]
public class dobsestroy : MonoBehaviour {
    public Transform player;
     void  Start (){}
     void  Update (){
		if (dstart.pos==0)
		Destroy(gameObject);
	}
	public void Main () {}
}
