/// <summary>
/// Drives one enemy that waits for its activator object to be gone, then chases the target, fights
/// it at close range and dies to a dagger or to enough scythe hits. Unity calls Start, Update and
/// the trigger callbacks, and they share the follow, dead, once and followonce flags along with the
/// life and speed values. Each scythe contact reads which attack clip the stealth object's
/// Animation is playing to decide the damage. Every death raises the shared display.ono counter,
/// and Update ends the chase once start.playerdead is set.
/// </summary>
[System.Serializable]
public class killplayer : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Forward speed in units per second for Update's Translate; 0 holds the enemy in place, and 5
    /// is set whenever the chase starts or resumes.
    /// </summary>
    public int speed;

    /// <summary>
    /// Hit points, reset to 20 in Start; the enemy dies only when this goes below zero.
    /// </summary>
    public int life;

    public UnityEngine.Transform achilles;

    /// <summary>
    /// Object whose Animation clip names (attack04 to attackcross00) decide whether a scythe
    /// contact counts as a hit and how much it deals.
    /// </summary>
    public UnityEngine.Transform stealth;

    public UnityEngine.Transform blood;

    public UnityEngine.Transform bode;

    public UnityEngine.Transform a;

    /// <summary>
    /// The chase starts on the first Update in which this compares equal to null, which covers a
    /// destroyed Unity object as well as an unassigned field.
    /// </summary>
    public UnityEngine.Transform activator;

    public UnityEngine.Transform blueplane;

    public UnityEngine.AudioClip daggersound;

    public UnityEngine.AudioClip beastcry;

    public UnityEngine.AudioClip beast;

    public bool follow;

    /// <summary>
    /// Set once the player's death has been handled, so the roar and the return to idle run a
    /// single time.
    /// </summary>
    public bool once;

    public bool dead;

    /// <summary>
    /// Starts true here, before Start runs, and is cleared when the chase starts, so activation
    /// happens once.
    /// </summary>
    public bool followonce;

    public killplayer()
    {
        this.followonce = true;
    }

    public virtual void Start()
    {
        this.follow = false;
        this.life = 20;
        this.speed = 0;
    }

    public virtual void Awake()
    {
        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("idle");
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider o)
    {
        UnityEngine.Transform bloodclone;
        // A dagger kills outright; dead is set first so that the scythe branch below, later
        // triggers and Update all ignore this enemy during the 5-second delay before it is
        // destroyed.
        if (o.name.StartsWith("dagger") && !this.dead)
        {
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.daggersound);
            this.dead = true;
            UnityEngine.Object.Destroy(o.gameObject);
            UnityEngine.Object.Destroy(this.blueplane.gameObject);
            // Blood spawns one unit above the pivot with a random rotation on each axis and is
            // parented, so it moves and is destroyed with the enemy.
            bloodclone = UnityEngine.Object.Instantiate(this.blood, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
            bloodclone.parent = this.transform;
            this.transform.GetComponent<UnityEngine.Animation>().Play("die");
            display.ono = display.ono + 1;
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beast);
            UnityEngine.Object.Destroy(this.gameObject, 5);
        }
        else
        {
            // Touching the target stops movement and plays the attack; OnTriggerExit restores the
            // run at speed 5 when contact ends.
            if (o.name == "Achilles" && !this.dead)
            {
                this.transform.LookAt(this.achilles);
                this.transform.GetComponent<UnityEngine.Animation>().CrossFade("claws2HitCombo");
                this.speed = 0;
            }
        }
        // This check is separate from the chain above. The enemy always turns to face the target,
        // but it takes damage only when one of the listed attack clips is playing.
        if (o.name == "Weapon_Scythe" && !this.dead)
        {
            this.transform.LookAt(this.achilles);
            if (this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack04") || this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack05"))
            {
                this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beastcry);
                this.transform.GetComponent<UnityEngine.Animation>().CrossFade("getHitMedium");
                bloodclone = UnityEngine.Object.Instantiate(this.blood, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
                bloodclone.parent = this.transform;
                this.life = this.life - 1;
                // The test is strictly below zero: from 20, twenty one-point hits leave 0, and the
                // twenty-first reaches -1 and kills.
                if (this.life < 0)
                {
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beast);
                    UnityEngine.Object.Instantiate(this.bode, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
                    display.ono = display.ono + 1;
                    // Destroyed at once without setting dead, unlike the dagger path, and the bode
                    // object is left in its place.
                    UnityEngine.Object.Destroy(this.transform.gameObject);
                }
                else
                {
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("claws2HitCombo");
                }
            }
            else
            {
                if (this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack06") || this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack07"))
                {
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beastcry);
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFade("getHitMedium");
                    bloodclone = UnityEngine.Object.Instantiate(this.blood, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
                    bloodclone.parent = this.transform;
                    this.life = this.life - 1;
                    if (this.life < 0)
                    {
                        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beast);
                        UnityEngine.Object.Instantiate(this.bode, this.transform.position, UnityEngine.Quaternion.identity);
                        display.ono = display.ono + 1;
                        UnityEngine.Object.Destroy(this.transform.gameObject);
                    }
                    else
                    {
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("claws2HitCombo");
                    }
                }
                else
                {
                    if (this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attackcross00"))
                    {
                        this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beastcry);
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("getHitMedium");
                        bloodclone = UnityEngine.Object.Instantiate(this.blood, this.transform.position, UnityEngine.Quaternion.identity);
                        bloodclone.parent = this.transform;
                        // The cross attack deals two points: 20 drops to 0 after ten hits, and the
                        // eleventh brings it to -2 and kills.
                        this.life = this.life - 2;
                        if (this.life < 0)
                        {
                            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.beast);
                            UnityEngine.Object.Instantiate(this.bode, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360)));
                            display.ono = display.ono + 1;
                            UnityEngine.Object.Destroy(this.transform.gameObject);
                        }
                        else
                        {
                            this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("claws2HitCombo");
                        }
                    }
                }
            }
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider o)
    {
        // Leaving the target's trigger resumes the chase at speed 5.
        if (o.name == "Achilles" && !this.dead)
        {
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("run");
            this.speed = 5;
        }
    }

    public virtual void Update()
    {
        // Runs once after start.playerdead becomes true: it stops following and roars, and the hey
        // coroutine returns the enemy to idle two seconds later.
        if (!this.once && start.playerdead)
        {
            this.once = true;
            this.follow = false;
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("roar");
            this.StartCoroutine(this.hey());
        }
        if (!this.dead && this.follow)
        {
            this.transform.LookAt(this.achilles);
            // LookAt runs first, so the local forward axis points at the target; at speed 5 and
            // 0.02 s per frame the step is 0.1 units.
            this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.speed);
        }
        // One-time activation once activator is gone; clearing followonce keeps it from firing
        // again.
        if (this.followonce && !this.follow && this.activator == null && !this.dead)
        {
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("run");
            this.speed = 5;
            this.followonce = false;
            this.follow = true;
        }
    }

    /// <summary>
    /// Started from Update's player-death block; it waits two seconds so the roar can play before
    /// cross-fading to idle.
    /// </summary>
    public virtual System.Collections.IEnumerator hey()
    {
        yield return new UnityEngine.WaitForSeconds(2);
        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("idle");
    }
}
