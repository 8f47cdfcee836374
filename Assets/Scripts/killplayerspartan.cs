/*
 * Drives one enemy soldier in a desert level: it waits until its activator object is gone, then
 * runs at the achilles transform, stops to attack at a stop trigger, and dies to daggers or to
 * certain scythe attacks. Trigger callbacks change the follow, dead, speed and life fields, and
 * Update reads them each frame to move the body. Kills are counted in the shared
 * displaydesert.ono. The cutimage prompt and the attackdesert.stab flag are shown while Achilles
 * stands near a soldier that is not chasing, and they are cleared when it starts to follow or
 * dies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class killplayerspartan : MonoBehaviour
{
    public int speed;
    public int life;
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
    public Image cutimage;
    public bool once;
    public bool buttononce;
    public AudioClip cry;
    public AudioClip cutflesh;
    public AudioClip daggerhit;
    public Transform body;

    public killplayerspartan()
    {
    }

    /// <summary>
    /// Sets the starting state of life 12 and speed 3, with follow false until Update sees that the
    /// activator is gone.
    /// </summary>
    public virtual void Start ()
    {
        followonce = true;
        follow = false;
        dead = false;
        life = 12;
        speed = 3;
    }

    public virtual void Awake ()
    {
        transform.GetComponent<Animation>().CrossFade("idle");
    }

    /// <summary>
    /// Unity runs this trigger handler as a coroutine because it returns IEnumerator, which lets
    /// the cut-throat branch wait half a second. Each check also tests dead, so once a branch kills
    /// the soldier, later contacts are ignored.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter ( Collider o  )
    {
        // A dagger kills at once, whatever life is left. Removing the colliders and rigidbody
        // stops further trigger calls on the dying body, and the object is destroyed after three
        // seconds so the die animation can play.
        if (o.name.StartsWith("dagger") && !dead)
        {
            Destroy(GetComponent<BoxCollider>());
            Destroy(GetComponent<CapsuleCollider>());
            Destroy(GetComponent<Rigidbody>());
            follow = false;
            dead = true;
            GetComponent<AudioSource>().PlayOneShot(cry);
            GetComponent<AudioSource>().PlayOneShot(daggerhit);
            Destroy(o.gameObject);

            if (blueplane != null)
            {
                Destroy(blueplane.gameObject);
            }
            Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.identity);
            transform.GetComponent<Animation>().Play("die");
            displaydesert.ono += 1;
            Debug.Log(string.Empty + displaydesert.ono);
            cutimage.gameObject.active = false;
            attackdesert.stab = false;
            Destroy(gameObject, 3f);
        }
        // Reaching the stop trigger while chasing halts the soldier facing achilles and switches
        // it to the attack loop. OnTriggerExit restores speed 6.
        if (o.name == "stop" && follow && !dead)
        {
            transform.LookAt(achilles);
            transform.GetComponent<Animation>().CrossFade("attack");
            speed = 0;
        }
        // Damage depends on which animation the stealth transform is playing at the moment of
        // contact. A scythe touch outside these five animations does nothing.
        if (o.name == "Weapon_Scythe" && !dead)
        {
            if (stealth.GetComponent<Animation>().IsPlaying("attack04") || stealth.GetComponent<Animation>().IsPlaying("attack05") || stealth.GetComponent<Animation>().IsPlaying("attack06"))
            {
                follow = true;
                // Random.Range with int bounds returns 0 to 9, so values 0 to 6 land the hit,
                // seven times in ten, and the rest play resist.
                if (UnityEngine.Random.Range(0, 10) < 7)
                {
                    GetComponent<AudioSource>().PlayOneShot(cry);
                    GetComponent<AudioSource>().PlayOneShot(cutflesh);
                    transform.GetComponent<Animation>().CrossFade("gethit");
                    a = Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.identity);
                    a.parent = body;
                    life -= 1;

                    // Death needs life below zero, not at zero: from 12, twelve single hits reach
                    // 0 and the thirteenth gives -1.
                    if (life < 0)
                    {
                        dead = true;
                        Destroy(GetComponent<BoxCollider>());
                        Destroy(GetComponent<CapsuleCollider>());
                        transform.GetComponent<Animation>().Play("diehard");
                        displaydesert.ono += 1;
                        cutimage.gameObject.active = false;
                        attackdesert.stab = false;
                        Destroy(transform.gameObject, 3f);
                    }
                    else
                    {
                        // Queued so the attack starts once the gethit cross-fade has finished.
                        transform.GetComponent<Animation>().CrossFadeQueued("attack");
                    }
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("resist");
                    transform.GetComponent<Animation>().CrossFadeQueued("attack");
                }
            }
            else if (stealth.GetComponent<Animation>().IsPlaying("attackcross00"))
            {
                follow = true;
                GetComponent<AudioSource>().PlayOneShot(cry);
                GetComponent<AudioSource>().PlayOneShot(cutflesh);
                transform.GetComponent<Animation>().CrossFade("gethit");
                a = Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), Quaternion.identity);
                a.parent = body;
                // This attack counts double: from 12 the values go 10, 8, 6, 4, 2, 0, -2, so the
                // seventh hit kills.
                life -= 2;

                if (life < 0)
                {
                    dead = true;
                    Destroy(GetComponent<BoxCollider>());
                    Destroy(GetComponent<CapsuleCollider>());
                    // Here the body is swapped for the bode prefab and the object is destroyed
                    // immediately, with no die animation.
                    Instantiate(bode, transform.position, Quaternion.identity);
                    displaydesert.ono += 1;
                    cutimage.gameObject.active = false;
                    attackdesert.stab = false;
                    Debug.Log(string.Empty + displaydesert.ono);
                    Destroy(transform.gameObject);
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFadeQueued("attack");
                }
            }
            else if (stealth.GetComponent<Animation>().IsPlaying("attack_cutThroat"))
            {
                dead = true;
                follow = false;
                Destroy(GetComponent<BoxCollider>());
                Destroy(GetComponent<CapsuleCollider>());
                Destroy(GetComponent<Rigidbody>());
                // Life is forced below zero so the soldier counts as dead wherever life is tested.
                life = -1;
                transform.GetComponent<Animation>().CrossFade("idle");
                transform.parent = achilles;
                transform.localPosition = new Vector3(0.5f, -1f, 8f);
                transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                // Slows the diehard clip that is cross-faded in after the wait.
                transform.GetComponent<Animation>()["diehard"].speed = 0.8f;
                displaydesert.ono += 1;
                Debug.Log(string.Empty + displaydesert.ono);
                GetComponent<AudioSource>().PlayOneShot(cry);
                GetComponent<AudioSource>().PlayOneShot(cutflesh);

                // The half-second pause lets the throat cut play before blood appears and the body
                // is released.
                yield return new WaitForSeconds(0.5f);

                Transform bloodclone = Instantiate(blood, new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z), Quaternion.Euler(0f, 90f, 0f));
                bloodclone.parent = body;
                Destroy(GetComponent<BoxCollider>());
                Destroy(GetComponent<CapsuleCollider>());
                transform.GetComponent<Animation>().CrossFade("diehard");
                // Unparenting leaves the body where it was cut, instead of carrying it with
                // achilles while it falls before being destroyed after five seconds.
                transform.parent = null;
                cutimage.gameObject.active = false;
                attackdesert.stab = false;
                Destroy(gameObject, 5f);
            }
        }
        // Standing near a soldier that has not started chasing shows the cut prompt and sets
        // attackdesert.stab. OnTriggerExit clears both.
        if (o.name == "Achilles" && !follow && !dead)
        {
            cutimage.gameObject.active = true;
            attackdesert.stab = true;
        }
    }

    public virtual void OnTriggerExit ( Collider o  )
    {
        if (o.name == "stop" && follow && !dead)
        {
            transform.GetComponent<Animation>().CrossFade("charge");
            speed = 6;
        }
        if (o.name == "Achilles" && !follow && !dead)
        {
            cutimage.gameObject.active = false;
            attackdesert.stab = false;
        }
    }

    public virtual void Update ()
    {
        // Runs once after startdesert.playerdead becomes true: the soldier stops chasing and plays
        // victory, and two seconds later hey switches it to idlebattle.
        if (!once && startdesert.playerdead)
        {
            once = true;
            follow = false;
            transform.GetComponent<Animation>().CrossFade("victory");
            StartCoroutine(hey());
        }
        // LookAt followed by Translate along the local forward axis moves the soldier toward
        // achilles at speed units per second. Speed 0, set at the stop trigger, keeps it in place.
        if (follow && !dead)
        {
            transform.LookAt(achilles);
            transform.Translate(Vector3.forward * Time.deltaTime * speed);
        }
        // When chasing begins, the prompt is hidden once, because the Achilles trigger only shows
        // it for soldiers that are not following.
        if (follow && !buttononce)
        {
            cutimage.gameObject.active = false;
            attackdesert.stab = false;
            buttononce = true;
        }
        // A destroyed activator compares equal to null in Unity, so removing it from the scene
        // starts the charge. Followonce makes this happen only once.
        if (followonce && !follow && activator == null && !dead)
        {
            transform.GetComponent<Animation>().CrossFade("run");
            speed = 6;
            followonce = false;
            follow = true;
        }
    }

    public virtual IEnumerator hey ()
    {
        yield return new WaitForSeconds(2);
        transform.GetComponent<Animation>().CrossFade("idlebattle");
    }

    public virtual void Main ()
    {
    }
}
