/*
 * Part of cloosingscene holding the static counter i, shared through the type, with empty Update
 * and Main.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class cloosingscene : MonoBehaviour
{
    public static int i;

	public virtual  void Update (){
	}
	
	public virtual  void Main (){
	}
}
