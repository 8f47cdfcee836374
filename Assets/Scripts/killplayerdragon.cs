/// <summary>
/// Damages the player when the object named cat is in its fly attack and a collider whose name
/// starts with Achilles overlaps this trigger. Enter and stay are both coroutines that share the
/// once flag, so an overlap lands at most one hit, half a second after it is detected, and any exit
/// re-arms it. Each hit lowers the on-screen life image and startjungle.lifev by 0.1 and plays the
/// lady's hurt animation. No death check happens here.
/// </summary>
[System.Serializable]
public class killplayerdragon : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform cat;

    public UnityEngine.Transform lady;

    public UnityEngine.Transform blood;

    public UnityEngine.AudioClip womancry;

    public UnityEngine.AudioClip roar;

    public UnityEngine.UI.Image lifeimage;

    /// <summary>
    /// True from the moment a hit is scheduled until any collider leaves the trigger.
    /// </summary>
    public bool once;

    public killplayerdragon()
    {
    }

    public virtual void Start()
    {
        this.once = false;
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider o)
    {
        if (o.name.StartsWith("Achilles") && this.cat.GetComponent<UnityEngine.Animation>().IsPlaying("fly attack") && !this.once)
        {
            // Set before the wait so that OnTriggerStay calls during the half-second delay do not
            // schedule a second hit.
            this.once = true;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.womancry);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.roar);
            UnityEngine.Object.Instantiate(this.blood, o.transform.position, UnityEngine.Quaternion.identity);
            // Unity keeps fillAmount within 0 to 1, so ten hits take a full bar to empty.
            this.lifeimage.fillAmount = this.lifeimage.fillAmount - 0.1f;
            startjungle.lifev = startjungle.lifev - 0.1f;
            this.lady.GetComponent<UnityEngine.Animation>().CrossFade("DAMAGE HARD");
            this.lady.GetComponent<UnityEngine.Animation>().CrossFadeQueued("IDDLE");
        }
    }

    public virtual System.Collections.IEnumerator OnTriggerStay(UnityEngine.Collider o)
    {
        if (o.name.StartsWith("Achilles") && this.cat.GetComponent<UnityEngine.Animation>().IsPlaying("fly attack") && !this.once)
        {
            this.once = true;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.womancry);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.roar);
            UnityEngine.Object.Instantiate(this.blood, o.transform.position, UnityEngine.Quaternion.identity);
            this.lifeimage.fillAmount = this.lifeimage.fillAmount - 0.1f;
            startjungle.lifev = startjungle.lifev - 0.1f;
            this.lady.GetComponent<UnityEngine.Animation>().CrossFade("DAMAGE HARD");
            this.lady.GetComponent<UnityEngine.Animation>().CrossFadeQueued("IDDLE");
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider o)
    {
        // Resets when any collider leaves, not only the player.
        this.once = false;
    }
}
