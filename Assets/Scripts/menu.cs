/*
 * Holds two shared static integers, lockv and home, and does nothing else.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	public static int lockv;
	public static int home;
}
