using UnityEngine;

[System.Serializable]
public class States : MonoBehaviour {

 public static bool attacking;
 public void Start () {
 }
 public void Main () {
 }
}
