/*
 * When Achilles enters, tscript is shown while startwater.ono is below 19, and otherwise
 * startwater.alldown is set. Leaving hides tscript.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class displaywater : MonoBehaviour {
public Transform tscript;
    void  OnTriggerEnter ( Collider o   ){
	if(o.name.StartsWith("Achilles"))
		if (startwater.ono <19)
			tscript.gameObject.active = true;
		else
			{Debug.Log ("eeeeee  " + o.transform.name );
			startwater.alldown = true ;
		}
			
		
	

}
    void  OnTriggerExit ( Collider o   ){
	 if(o.name.StartsWith("Achilles"))
	 tscript.gameObject.active = false;}

    /// <summary>
    /// Start runs as a coroutine and hides tscript five seconds after the object starts.
    /// </summary>
    IEnumerator Start (){
		yield return new WaitForSeconds (5);
		tscript.gameObject.active = false;
	}
	public void Main () {}
}
