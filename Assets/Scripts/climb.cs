/*
 * Exposes the static climbv flag that archers read. When a collider whose name starts with "cover"
 * or "water" leaves this trigger, archer shooting is re-enabled through archerport.shootv.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class climb : MonoBehaviour {
 public GameObject clearing;
 public GameObject canvas;
 public GameObject touch;
 public Transform king; 
 public static bool climbv;
 public void Start () {
 }
 public void Update () {
 }
 /// <summary>
 /// Each frame i grows by deltaTime/time, so time 4 gives about a quarter per second. Lerp clamps
 /// any overshoot past 1 to endPos.
 /// </summary>
 public IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time){
  float i = 0.0f;
  float rate = 1.0f/time;
  while (i < 1.0f)
  {
   i += Time.deltaTime * rate;
   thisTransform.position = Vector3.Lerp(startPos, endPos, i);
   yield return null;
  }
 }
 void OnTriggerExit(Collider o) {
  if(o.name.StartsWith("cover") || o.name.StartsWith("water"))
   archerport.shootv=true;
 }
 public IEnumerator OnTriggerEnter(Collider o) {
  // The integer Random.Range excludes its maximum, so this waits 0 to 4 whole seconds and then
  // does nothing else.
  yield return new WaitForSeconds(Random.Range(0, 5));
 }
}
