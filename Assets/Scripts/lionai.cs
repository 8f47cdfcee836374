/*
 * Controls a lion enemy. This object moves and takes hits, the lion transform plays the
 * animations, and lionbig is the object removed on death. The lion charges achilles once activator
 * is gone, halts at a stop trigger, and loses life to arrows and dagger attacks, with each kill
 * adding one to startjungle.ono. Update moves it toward achilles every frame while follow is set
 * and dead is not.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class lionai : MonoBehaviour
{
    public int speed;
    public int life;
    public Transform lion;
    public Transform lionbig;
    public Transform achilles;
    public Transform stealth;
    public Transform blood;
    public Transform bode;
    public Transform a;
    public Transform blueplane;
    public Transform activator;
    public bool follow;
    public bool dead;
    public bool followonce;
    public bool attack;
    public bool once;
    public AudioClip cry;
    public AudioClip cutflesh;
    public AudioClip hit;
    public Transform swordcollider;

    public lionai()
    {
    }

    public virtual void Start ()
    {
        followonce = true;
        follow = false;
        attack = false;
        dead = false;
        life = 15;
        speed = 6;
    }

    public virtual void OnTriggerEnter ( Collider o  )
    {
        // Entering stop halts the lion facing achilles in its attack animation. It also sets
        // follow, so OnTriggerExit can resume the run at speed 6.
        if (o.name == "stop" && !dead)
        {
            transform.LookAt(achilles);
            lion.transform.GetComponent<Animation>().CrossFade("attack");
            follow = true;
            speed = 0;
        }
        // Each arrow takes 5 of the starting 15, so the third arrow brings life to 0 and kills.
        // The arrow object is destroyed so it cannot hit twice.
        if (o.name.StartsWith("elvenarrow") && !dead)
        {
            follow = true;
            Destroy(o.gameObject);
            GetComponent<AudioSource>().PlayOneShot(cutflesh);
            GetComponent<AudioSource>().PlayOneShot(cry);
            Instantiate(blood, o.transform.position, Quaternion.identity);
            lion.transform.GetComponent<Animation>().CrossFade("run");
            life -= 5;

            // An arrow kill sets dead and plays die, and lionbig is removed after three seconds.
            if (life <= 0)
            {
                dead = true;
                lion.transform.GetComponent<Animation>().CrossFade("die");
                startjungle.ono++;
                Destroy(lionbig.gameObject, 3f);
            }
        }
        if (o.name.StartsWith("WEAPON") && !dead)
        {
            follow = true;
            // Damage depends on the stealth transform's current animation: ATTACK DAGGER_3 removes
            // 1 and ATTACK DAGGER_1 removes 2. Any other animation only sets follow.
            if (stealth.GetComponent<Animation>().IsPlaying("ATTACK DAGGER_3"))
            {
                GetComponent<AudioSource>().PlayOneShot(cry);
                Instantiate(blood, o.transform.position, Quaternion.identity);
                lion.transform.GetComponent<Animation>().CrossFade("swipe1");
                lion.transform.GetComponent<Animation>().CrossFadeQueued("attack");
                life -= 1;

                // At 0 or below, bode is spawned and lionbig is destroyed at once. From full life,
                // fifteen DAGGER_3 hits kill, and eight DAGGER_1 hits reach -1.
                if (life <= 0)
                {
                    startjungle.ono++;
                    Instantiate(bode, o.transform.position, Quaternion.identity);
                    Destroy(lionbig.gameObject);
                }
            }
            else if (stealth.GetComponent<Animation>().IsPlaying("ATTACK DAGGER_1"))
            {
                GetComponent<AudioSource>().PlayOneShot(cry);
                Instantiate(blood, o.transform.position, Quaternion.identity);
                lion.transform.GetComponent<Animation>().CrossFade("swipe1");
                lion.transform.GetComponent<Animation>().CrossFadeQueued("attack");
                life -= 2;

                if (life <= 0)
                {
                    startjungle.ono++;
                    Instantiate(bode, o.transform.position, Quaternion.identity);
                    Destroy(lionbig.gameObject);
                }
            }
        }
    }

    public virtual void OnTriggerExit ( Collider o  )
    {
        if (o.name == "stop" && follow && !dead)
        {
            lion.transform.GetComponent<Animation>().CrossFade("run");
            speed = 6;
        }
    }

    public virtual void Update ()
    {
        // Once startjungle.playerdead is set, the lion stops moving, and hey switches it to idle
        // after two seconds.
        if (!once && startjungle.playerdead)
        {
            once = true;
            follow = false;
            speed = 0;
            StartCoroutine(hey());
        }
        if (follow && !dead)
        {
            transform.LookAt(achilles);
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
        // A destroyed activator compares equal to null in Unity, which starts the run. Followonce
        // stops it from repeating.
        if (followonce && !follow && activator == null)
        {
            lion.transform.GetComponent<Animation>().CrossFade("run");
            speed = 6;
            followonce = false;
            follow = true;
        }
    }

    public virtual IEnumerator hey ()
    {
        yield return new WaitForSeconds(2f);

        lion.transform.GetComponent<Animation>().CrossFade("idle");
    }

    public virtual void Main ()
    {
    }
}
