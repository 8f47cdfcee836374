/*
 * Moves its object forward along its local axis at 50 units per second and destroys it after 4 s,
 * so it travels about 200 units at most.
 */
using System;
using UnityEngine;

[Serializable]
public class dagger : MonoBehaviour
{
    public virtual void Start() => Destroy(gameObject, 4f);

    public virtual void Update() => transform.Translate(Vector3.forward * Time.deltaTime * 50);

    public virtual void Main()
    {
    }
}
