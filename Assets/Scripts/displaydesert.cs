/*
 * When an object named Achilles enters, tscript is shown if the static sno is below 3, and
 * otherwise startdesert.alldown is set. Leaving hides tscript. Both counters are zeroed in Start,
 * and ono is only logged.
 */
using UnityEngine;
[System.Serializable]
public class displaydesert : MonoBehaviour {
	public static  int ono;	
public static  int sno;	
public Transform tscript;
    void  Start (){
	sno = ono = 0;
	}

    void  OnTriggerEnter ( Collider o   ){
	if(o.name.StartsWith("Achilles"))
	{
Debug.Log("eeeeee  "+ ono );

		if (sno <3)
			tscript.gameObject.active = true;
		else
			{Debug.Log ("eeeeee  " + o.transform.name );
			startdesert.alldown = true ;
		}
			
	}	
	}
    void  OnTriggerExit ( Collider o   ){
	 if(o.name.StartsWith("Achilles"))
	 tscript.gameObject.active = false;}

   void  Update (){}
	public void Main () {}
}
