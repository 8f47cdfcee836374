/*
 * Logs a fixed message every frame while g is unassigned or destroyed, since Unity's null
 * comparison treats a destroyed object as null.
 */
using System;
using UnityEngine;

[Serializable]
public class chumma : MonoBehaviour
{
    public Transform g;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (g != null)
            return;

        Debug.Log("cccccccccc");
    }

    public virtual void Main()
    {
    }
}
