/*
 * Works like dagger but faster and shorter-lived: 100 units per second, destroyed after 1 s, about
 * 100 units of travel.
 */
using System;
using UnityEngine;

[Serializable]
public class daggerwater : MonoBehaviour
{
    public virtual void Start() => Destroy(gameObject, 1f);

    public virtual void Update() => transform.Translate(Vector3.forward * Time.deltaTime * 100);

    public virtual void Main()
    {
    }
}
