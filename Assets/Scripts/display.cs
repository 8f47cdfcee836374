/*
 * When an object named Achilles enters, tscript is shown while the static ono is below 7, and
 * otherwise start.alldown is set. When it leaves, tscript is hidden. Start zeroes ono, and nothing
 * here raises it.
 */
using UnityEngine;
[System.Serializable]
public class display : MonoBehaviour {
	public static  int ono;	
public Transform tscript;
    void  Start (){
	ono = 0;
	
	}

    void  OnTriggerEnter ( Collider o   ){
	if(o.name.StartsWith("Achilles"))
	{
Debug.Log("eeeeee  "+ ono );

		if (ono <7)
			tscript.gameObject.active = true;
		else
			{Debug.Log ("eeeeee  " + o.transform.name );
			start.alldown = true ;
		}
			
	}	
	

}
    void  OnTriggerExit ( Collider o   ){
	 if(o.name.StartsWith("Achilles"))
	 tscript.gameObject.active = false;}

   void  Update (){}
	public void Main () {}
}
