/*
 * Turns r toward head when an object whose name starts with Achilles enters or stays in this
 * trigger, then destroys this trigger object so the turn happens once. Both callbacks do the same
 * work.
 */
using System;
using UnityEngine;

[Serializable]
public class lookatachilis : MonoBehaviour
{
    public Transform r;
    public Transform head;

    public virtual void Start ()
    {
    }

    public virtual void OnTriggerEnter ( Collider o  )
    {
        if (o.name.StartsWith("Achilles"))
        {
            r.transform.LookAt(head);
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerStay ( Collider o  )
    {
        if (o.name.StartsWith("Achilles"))
        {
            r.transform.LookAt(head);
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
