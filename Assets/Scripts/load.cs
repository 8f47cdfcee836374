/*
 * On start, loads the scene named by the decimal text of the static a.
 */
using UnityEngine;

[System.Serializable]
public class load : MonoBehaviour {
	public static int a;
	void Start () {
		Application.LoadLevel(""+a);
	}
}
