/*
 * Plays a scripted closing cutscene from the Start coroutine, timed by fixed waits. Achilies
 * creeps along cover, then runs to the wolf and kills it. The doors open, and he walks off while
 * the camera is reparented between shots. At the end the saved lock progress is raised to 2 and
 * the game-over objects are shown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class cloosingscene : MonoBehaviour {
 public Transform cam;
 public GameObject gameover;
 public GameObject fallen;
 public Transform achilies;
 public Transform plane;
 public Transform pelvis;
 public Transform wolf;
 public Transform blood;
 public Transform l,r;
 public AudioClip sword,roar;
 public AudioClip e1,e2;
 /// <summary>
 /// Moves the transform linearly from startPos to endPos over time seconds. Several of these runs
 /// are started in parallel with the cutscene's own waits.
 /// </summary>
 public IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
 {
  float i = 0.0f;
  float rate = 1.0f/time;
  while (i < 1.0f)
  {
   i += Time.deltaTime * rate;
   thisTransform.position = Vector3.Lerp(startPos, endPos, i);
   yield return null;
  }
 }
 /// <summary>
 /// Unity runs Start as a coroutine, so each yield below sets the gap to the next step in scaled
 /// time.
 /// </summary>
 IEnumerator Start () {
  plane.GetComponent<Animation>().Play("clearing");
  yield return new WaitForSeconds(2);
  GetComponent<AudioSource>().PlayOneShot(e1);
  cam.GetComponent<Animation>().Play("cs");
  yield return new WaitForSeconds(4);
  GetComponent<AudioSource>().PlayOneShot(e1);
  achilies.GetComponent<Animation>().CrossFade("coverMoveL");
  // This moves him 4 units along x over 4 seconds, but only 3 seconds are waited, so the look-out
  // clips begin while he is still sliding for one more second.
  StartCoroutine(jumpObject(achilies.transform, achilies.transform.position,new Vector3(achilies.transform.position.x+4, achilies.transform.position.y, achilies.transform.position.z), 4.0f));
  yield return new WaitForSeconds(3);
  GetComponent<AudioSource>().PlayOneShot(e1);
  achilies.GetComponent<Animation>().CrossFade("coverLookL_in");
  achilies.GetComponent<Animation>().CrossFadeQueued("coverLookL_out");
  achilies.GetComponent<Animation>().CrossFadeQueued("coveridle");
  yield return new WaitForSeconds(1.5f);
  plane.GetComponent<Animation>().Play("clearing");
  // Parenting the camera to the pelvis makes it follow that bone, and the local offsets below are
  // measured from it.
  cam.parent = pelvis;
  cam.localRotation = Quaternion.Euler(285, 90, 0);
  cam.localPosition = new Vector3(-0.8f, -0.8f, 0);
  yield return new WaitForSeconds(1);
  achilies.GetComponent<Animation>().CrossFade("uncover");
  yield return new WaitForSeconds(0.5f);
  achilies.LookAt(wolf);
  cam.parent = achilies;
  cam.localRotation = Quaternion.Euler(5, 0, 0);
  cam.localPosition = new Vector3(0, 1.7f, -0.5f);
  achilies.GetComponent<Animation>().CrossFade("run01");
  // The run covers (18.3, 0, 9.6) in 4 seconds, and the matching 4 second wait starts the sword
  // strike on arrival.
  StartCoroutine(jumpObject(achilies.transform, achilies.transform.position,new Vector3(achilies.transform.position.x+18.3f, achilies.transform.position.y, achilies.transform.position.z+9.6f), 4.0f));
  yield return new WaitForSeconds(4);
  GetComponent<AudioSource>().PlayOneShot(sword);
  // A speed of 1.5 plays the strike clip one and a half times faster.
  achilies.GetComponent<Animation>()["attackcross00"].speed=1.5f;
  achilies.GetComponent<Animation>().CrossFade("attackcross00");
  yield return new WaitForSeconds(0.5f);
  GetComponent<AudioSource>().PlayOneShot(roar);
  // The blood spawns 2 units above the wolf, and the wolf's position is read before the wolf is
  // destroyed.
  Instantiate(blood, new Vector3(wolf.transform.position.x, wolf.transform.position.y+2, wolf.transform.position.z ),Quaternion.identity);
  Destroy(wolf.gameObject);
  yield return new WaitForSeconds(1);
  GetComponent<AudioSource>().PlayOneShot(e2);
  plane.GetComponent<Animation>().Play("clearing");
  l.GetComponent<Animation>().Play("leftdoor");
  r.GetComponent<Animation>().Play("rightdoor");
  // Achilies snaps to a fixed local pose, and the camera is detached so it stays put while he
  // walks away.
  achilies.localRotation = Quaternion.Euler(0, 0, 0);
  achilies.localPosition = new Vector3(29.3f, 0, 12.3f);
  cam.parent=null;
  achilies.GetComponent<Animation>().CrossFade("walk01");
  // The walk covers 15 units along z in 10 seconds, but only 6 seconds pass before game over, so
  // he is still walking when it appears.
  StartCoroutine(jumpObject(achilies.transform, achilies.transform.position,new Vector3(achilies.transform.position.x, achilies.transform.position.y, achilies.transform.position.z+15), 10.0f));
  yield return new WaitForSeconds(6);
  // The lock is raised only if the stored value, which is 1 when no key exists, is below 2, so
  // higher saved progress is never lowered.
  if (PlayerPrefs.GetInt("lock", 1)<2) { 
   menu.lockv=2;
   PlayerPrefs.SetInt("lock", menu.lockv);
  }
  GetComponent<AudioSource>().PlayOneShot(e2);
  gameover.active=true;
  fallen.active=true;
  i=1;
 }
}
