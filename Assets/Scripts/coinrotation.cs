/*
 * Spins its object about the world Y axis at -50 degrees per second, one full turn every 7.2 s.
 * Start overwrites any inspector value.
 */
using System;
using UnityEngine;

[Serializable]
public class coinrotation : MonoBehaviour
{
    public float rotSpeed;

    public virtual void Start() => rotSpeed = -50;

    public virtual void Update() => transform.Rotate(0, rotSpeed * Time.deltaTime, 0, Space.World);

    public virtual void Main()
    {
    }
}
