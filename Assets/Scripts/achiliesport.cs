/*
 * Resets the shared life value to 1 and flags startport's player as dead as soon as the value
 * stops being above zero.
 */
using UnityEngine;

[System.Serializable]
public class achiliesport : MonoBehaviour {
 public static float lifev;
 public void Start () {
  lifev=1;
 }
 public void Update () {
  // Written as !(lifev>0), so a NaN life also counts as dead.
  if(!(lifev>0)) {
   lifev=1;
   startport.playerdead=true;
  }
 }
}
