/// <summary>
/// Applies a hit to the player each time a collider whose name starts with Achilles enters the
/// trigger while cat plays its attack clip and StatesCS.attacking is false. Each hit takes 0.05 off
/// the life image and off startjungle.lifev, so a value of 1 lasts about twenty hits. The player is
/// flagged dead once lifev is no longer positive.
/// </summary>
[System.Serializable]
public class killplayerjungle : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform cat;

    public UnityEngine.Transform lady;

    public UnityEngine.Transform blood;

    public UnityEngine.AudioClip womancry;

    public UnityEngine.AudioClip roar;

    public UnityEngine.UI.Image lifeimage;

    public killplayerjungle()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider o)
    {
        if (o.name.StartsWith("Achilles") && this.cat.GetComponent<UnityEngine.Animation>().IsPlaying("attack") && !StatesCS.attacking)
        {
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.womancry);
            this.GetComponent<UnityEngine.AudioSource>().PlayOneShot(this.roar);
            UnityEngine.Object.Instantiate(this.blood, o.transform.position, UnityEngine.Quaternion.identity);
            this.lady.GetComponent<UnityEngine.Animation>().CrossFade("DAMAGE HARD");
            this.lady.GetComponent<UnityEngine.Animation>().CrossFadeQueued("IDDLE");
            this.lifeimage.fillAmount = this.lifeimage.fillAmount - 0.05f;
            startjungle.lifev = startjungle.lifev - 0.05f;
            // Written as !(x > 0), this treats zero, negative and NaN values all as dead.
            if (!(startjungle.lifev > 0))
            {
                startjungle.playerdead = true;
                this.lady.GetComponent<UnityEngine.Animation>().CrossFadeQueued("DIE");
            }
        }
    }
}
