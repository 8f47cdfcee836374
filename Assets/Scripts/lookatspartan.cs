/*
 * Turns r toward an object whose name starts with SpartanKing when it enters or stays in this
 * trigger, then destroys this trigger object so the turn happens only once.
 */
using System;
using UnityEngine;

[Serializable]
public class lookatspartan : MonoBehaviour
{
    public Transform r;

    public virtual void Start ()
    {
    }

    public virtual void OnTriggerEnter ( Collider o  )
    {
        if (o.name.StartsWith("SpartanKing"))
        {
            r.transform.LookAt(o.transform);
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerStay ( Collider o  )
    {
        if (o.name.StartsWith("SpartanKing"))
        {
            r.transform.LookAt(o.transform);
            Destroy(gameObject);
        }
    }

    public virtual void Update ()
    {
    }

    public virtual void Main ()
    {
    }
}
