/*
 * Escape quits the application when menu.home is 0; otherwise it sets menu.home back to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class hback : MonoBehaviour
{

	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (menu.home == 0) Application.Quit();
			else menu.home = 0;
		}
	}

	public void Main()
	{
	}
}
