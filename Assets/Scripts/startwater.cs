/*
 * Watches static flags that other scripts set in the water level and plays the matching ending.
 * alldown opens both doors, hides the map and controls, and saves progress before the victory
 * panels appear. playerdead and boatover share field d, so only the first failure plays: it hides
 * the controls and shows the fallen panels after 2 seconds. Start resets the statics, which keep
 * their values across scene loads.
 */
using UnityEngine;
using System.Collections;

public class startwater : MonoBehaviour {

	public Transform map;
	public Transform can;

    public GameObject gameover;
    public GameObject fallen;
    public GameObject victory;

    public Transform touch;
	public Transform achilies;
	public Transform stealth;
	public Transform boat;
	public Transform blood;
	public Transform ld;
	public Transform rd;
	public Transform clear;
	public bool i = false;

	public static bool playerdead = false;
	public static bool boatover = false;
	public static bool alldown = false;
	public static int ono = 0;
	void Start () {
		
        Screen.orientation = ScreenOrientation.LandscapeRight;

        i =false;

		playerdead =false;
		boatover = false;
		alldown = false;
		ono =0;

        d = false;
	}

    public bool d = false;

    public AudioClip drown;

    IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }
    IEnumerator gf()
    {
        yield return new WaitForSeconds(2);

        gameover.active = true;
        fallen.active = true;

    }

    IEnumerator gv()
    {
        // GetInt returns 1 when no lock is saved, so a new save becomes 4. A stored value of 4 or
        // more is left as it is, so progress never drops.
        if(PlayerPrefs.GetInt("lock",1) < 4)
        {
            menu.lockv = 4;
            PlayerPrefs.SetInt("lock", menu.lockv);
        }
        

        yield return new WaitForSeconds(2);

        gameover.active = true;
        victory.active = true;

    }
    // Update is called once per frame
    void Update () {
		
		// alldown is cleared at once, so the doors and gv run a single time for each setting.
		if(alldown)
		{
			ld.GetComponent<Animation>().Play("s1leftdoor");
			rd.GetComponent<Animation>().Play("s1doorright");
            map.gameObject.active = false;
			can.gameObject.active =false;
            touch.gameObject.active = false;
			alldown =false;

            StartCoroutine(gv());

        }

        if(playerdead && !d)
        {
            d = true;
            map.gameObject.active = false;
            can.gameObject.active = false;
            touch.gameObject.active = false;
            achilies.GetComponent<Collider>().enabled = false;

            stealth.GetComponent<Animation>().CrossFade("die00");

            StartCoroutine(gf());
        }

        // Instead of a player death, this branch plays the drown sound and the boat's drown
        // animation.
        if(boatover && !d)
        {
            d = true;
            map.gameObject.active = false;
            can.gameObject.active = false;
            touch.gameObject.active = false;
            achilies.GetComponent<Collider>().enabled = false;

            GetComponent<AudioSource>().PlayOneShot(drown);
            boat.GetComponent<Animation>().CrossFade("drown");
            StartCoroutine(gf());
        }
	
	}
}
