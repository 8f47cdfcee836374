/// <summary>
/// Drives one palace enemy that chases the target, stops to attack at a trigger named stop, and
/// trades blows with a sword. Sword contacts read the stealth object's current attack clip: attacks
/// 1 to 3 land seven times in ten and are otherwise blocked, while attacks 4 and 5 always land and
/// deal three points. Remaining life is shown by scaling the lifecv object's y axis. A death raises
/// startpalace.ono, and Update switches to a victory pose once startpalace.playerdead is set.
/// </summary>
[System.Serializable]
public class killplayerpalace : UnityEngine.MonoBehaviour
{
    public int speed;

    /// <summary>
    /// A float, so life / 20 gives a fractional bar scale; it starts at 20, and the enemy dies at 0
    /// or below.
    /// </summary>
    public float life;

    public UnityEngine.Transform achilles;

    public UnityEngine.Transform stealth;

    public UnityEngine.Transform blood;

    /// <summary>
    /// Holds the most recent blood instance spawned by a landed hit.
    /// </summary>
    public UnityEngine.Transform a;

    /// <summary>
    /// Health bar whose local y scale mirrors life / 20.
    /// </summary>
    public UnityEngine.Transform lifecv;

    /// <summary>
    /// The chase starts on the first Update in which this is null, including after the object has
    /// been destroyed.
    /// </summary>
    public UnityEngine.Transform activator;

    public bool follow;

    public bool dead;

    public bool followonce;

    public bool once;

    public UnityEngine.AudioClip cry;

    public UnityEngine.AudioClip cutflesh;

    public UnityEngine.AudioClip sword;

    /// <summary>
    /// Prefab spawned at theeporipoint when a hit is blocked.
    /// </summary>
    public UnityEngine.Transform theepori;

    public UnityEngine.Transform theeporipoint;

    public killplayerpalace()
    {
    }

    public virtual void Start()
    {
        // followonce is set here, not in the constructor; the chase itself waits for activator to
        // be null or for a sword contact.
        this.followonce = true;
        this.follow = false;
        this.dead = false;
        this.life = 20;
        this.speed = 5;
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider o)
    {
        // The stop trigger only halts an enemy that is already chasing; OnTriggerExit resumes the
        // charge at speed 5.
        if (o.name == "stop" && this.follow && !this.dead)
        {
            this.transform.LookAt(this.achilles);
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("attack");
            this.speed = 0;
        }

        if (o.name == "sword" && !this.dead)
        {
            // Any sword contact starts the chase, even one that deals no damage.
            this.follow = true;
            if (this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack 1") || this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack 3") || this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack 2"))
            {
                // Random.Range with int bounds returns 0 to 9, so values 0 to 6 land the hit (a
                // 70% chance) and the other 30% are blocked.
                if (UnityEngine.Random.Range(0, 10) < 7)
                {
                    // A second, independent roll plays the cry on 70% of landed hits; the flesh
                    // sound always plays.
                    if (UnityEngine.Random.Range(0, 10) < 7) this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.cry);
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.cutflesh);
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFade("gethit");
                    this.a = UnityEngine.Object.Instantiate(this.blood, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.identity);
                    this.a.parent = this.transform;
                    this.life = this.life - 1;
                    UnityEngine.Vector3 scale = this.lifecv.transform.localScale;
                    // Because life is a float the division is not truncated: 17 / 20 gives a scale
                    // of 0.85.
                    scale.y = this.life / 20;
                    this.lifecv.transform.localScale = scale;
                    if (!(this.life <= 0))
                    {
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("attack");
                    }
                    else
                    {
                        // Clamped to zero because life can end negative; a life of -1 would
                        // otherwise give a scale of -0.05.
                        scale.y = 0;
                        this.lifecv.transform.localScale = scale;
                        // Setting dead stops further damage, the stop trigger and movement during
                        // the 3-second delay before destruction.
                        this.dead = true;
                        UnityEngine.Object.Instantiate(this.blood, this.transform.position, UnityEngine.Quaternion.identity);
                        startpalace.ono = startpalace.ono + 1;
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("diehard");
                        UnityEngine.Object.Destroy(this.transform.gameObject, 3);
                    }
                }
                else
                {
                    UnityEngine.Object.Instantiate(this.theepori, this.theeporipoint.transform.position, UnityEngine.Quaternion.identity);
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.sword);
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFade("resist");
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("attack");
                }
            }
            else
            {
                // Heavy attacks skip the block roll and deal three points: 20 falls through 17, 14
                // and so on down to 2, and the seventh hit reaches -1.
                if (this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack 4") || this.stealth.GetComponent<UnityEngine.Animation>().IsPlaying("attack 5"))
                {
                    if (UnityEngine.Random.Range(0, 10) < 7) this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.cry);
                    this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.cutflesh);
                    this.transform.GetComponent<UnityEngine.Animation>().CrossFade("gethit");
                    this.a = UnityEngine.Object.Instantiate(this.blood, new UnityEngine.Vector3(this.transform.position.x, this.transform.position.y + 1, this.transform.position.z), UnityEngine.Quaternion.identity);
                    this.a.parent = this.transform;
                    this.life = this.life - 3;
                    UnityEngine.Vector3 scale = this.lifecv.transform.localScale;
                    scale.y = this.life / 20;
                    this.lifecv.transform.localScale = scale;
                    if (!(this.life <= 0))
                    {
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFadeQueued("attack");
                    }
                    else
                    {
                        scale.y = 0;
                        this.lifecv.transform.localScale = scale;
                        this.dead = true;
                        UnityEngine.Object.Instantiate(this.blood, this.transform.position, UnityEngine.Quaternion.identity);
                        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("diehard");
                        startpalace.ono = startpalace.ono + 1;
                        UnityEngine.Object.Destroy(this.transform.gameObject, 3);
                    }
                }
            }
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider o)
    {
        if (o.name == "stop" && this.follow && !this.dead)
        {
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("charge");
            this.speed = 5;
        }
    }

    public virtual void Update()
    {
        // Handled once per enemy after startpalace.playerdead is set: stops the chase and plays
        // the victory animation.
        if (!this.once && startpalace.playerdead)
        {
            this.once = true;
            this.follow = false;
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("victory");
            this.StartCoroutine(this.hey());
        }
        if (this.follow && !this.dead)
        {
            this.transform.LookAt(this.achilles);
            this.transform.Translate(UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * this.speed);
        }
        // One-time activation when activator is gone; a sword contact that has already set follow
        // skips it.
        if (this.followonce && !this.follow && this.activator == null)
        {
            this.transform.GetComponent<UnityEngine.Animation>().CrossFade("run");
            this.speed = 5;
            this.followonce = false;
            this.follow = true;
        }
    }

    /// <summary>
    /// Started from the player-death block; after two seconds it replaces the victory pose with the
    /// battle idle.
    /// </summary>
    public virtual System.Collections.IEnumerator hey()
    {
        yield return new UnityEngine.WaitForSeconds(2);
        this.transform.GetComponent<UnityEngine.Animation>().CrossFade("idlebattle");
    }
}
