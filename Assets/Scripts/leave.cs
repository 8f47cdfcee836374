/*
 * Reacts to an object named Achilles entering this trigger, using the shared startport.archerno
 * count. While that count is above zero, t is shown on entry and hidden on exit; at exactly zero,
 * hero is activated.
 */
using System;
using UnityEngine;

[Serializable]
public class leave : MonoBehaviour
{
    public Transform t;
    public GameObject hero;

    public virtual void Start ()
    {
    }

    public virtual void Update ()
    {
    }

    public virtual void OnTriggerEnter ( Collider o  )
    {
        if (o.name == "Achilles" && startport.archerno > 0)
        {
            t.gameObject.active = true;
        }
        else if (o.name == "Achilles" && startport.archerno == 0)
        {
            // Setting -5 makes every condition here false, so this branch runs only once and later
            // entries do nothing.
            startport.archerno = -5;
            hero.SetActive(true);
        }
    }

    public virtual void OnTriggerExit ( Collider o  )
    {
        if (o.name == "Achilles" && startport.archerno > 0)
        {
            t.gameObject.active = false;
        }
    }

    public virtual void Main ()
    {
    }
}
