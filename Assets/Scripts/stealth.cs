/*
 * Applies wolf damage. Each trigger from the object named Achilles during the wolf's
 * claws2HitCombo removes 0.05 life unless StatesCS.attacking is set. Update sets start.playerdead
 * once lifev reaches 0, about 20 hits from full.
 */
using UnityEngine;

public class stealth : MonoBehaviour {
	public Transform st;
	public UnityEngine.UI.Image life;
	public float lifev =1;

	public AudioClip cry;
	public AudioClip blow;
	public Transform wolf;

	void Start () {
	
	}
	void	 OnTriggerEnter(Collider o){
		if (o.name == "Achilles" && wolf.GetComponent<Animation>().IsPlaying ("claws2HitCombo")) {
			if (!StatesCS.attacking) {
				GetComponent<AudioSource> ().PlayOneShot (blow);
				GetComponent<AudioSource> ().PlayOneShot (cry);
				st.GetComponent<Animation> ().CrossFade ("gethit01");
				life.fillAmount -= 0.05f;
				lifev -= 0.05f;
			}
		}
	}

    // Update is called once per frame
    void Update()
    {
        if (lifev <= 0)
        {
            lifev = 1;
            start.playerdead = true;
        }
    }
}
