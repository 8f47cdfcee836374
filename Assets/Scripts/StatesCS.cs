/*
 * Holds a static attacking flag shared across scripts; its Start and Main methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class StatesCS : MonoBehaviour {

 public static bool attacking;
 public void Start () {
 }
 public void Main () {
 }
}
