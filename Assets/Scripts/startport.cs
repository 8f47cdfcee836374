/*
 * Turns startport.playerdead into a one-time death sequence. Start clears the flag and copies the
 * inspector's archers and orcs into the statics archerno and orcno. On the first frame the flag is
 * set, the can and touch controls are hidden, achilies' collider is switched off and stealth plays
 * death. Two seconds later gameover and fallen appear.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class startport : MonoBehaviour {
 public Transform can;
 public Transform touch;
 public Transform achilies;
 public Transform stealth;
 public GameObject gameover;
 public GameObject fallen;
 public int archers;
 public int orcs;
 public bool d;
 public static bool playerdead;
 public static int archerno;
 public static int orcno;
 public IEnumerator gf(){
  yield return new WaitForSeconds(2);
  gameover.active=true;
  fallen.active=true;
 }
 public void Start () {
  playerdead=false;
  archerno=archers;
  orcno=orcs;
  d=false;
 }
 public void Update () {
  // d keeps the sequence from restarting on every later frame in which the flag is still true.
  if(playerdead && !d) {
   d=true;
   can.gameObject.active=false;
   touch.gameObject.active=false;
   achilies.GetComponent<Collider>().enabled=false;
   stealth.GetComponent<Animation>().CrossFade("death");
   StartCoroutine(gf());
  }
 }
}
