/*
 * Destroys this object in the first frame where its ono equals startpalace.ono.
 */
using UnityEngine;

public class opendoorpalace : MonoBehaviour {
	public int ono;
	void Start()
	{
	
	}

	void Update ()
	{
		if(ono==startpalace.ono)
		Destroy(gameObject);
	}
}
