/*
 * Drives the palace level: Start resets the static flags shared with other scripts and, after an
 * 18.5-second intro, turns on the movement controls, and Update then checks those flags every
 * frame. Setting cuts runs the climb-and-kill cutscene, which ends with ono at 0 and the archer
 * controls shown. When ono reaches 9, the archer kill plays, followed by the victory screen.
 * playerdead or playerwalldead plays one of two death sequences and then the fallen screen, and
 * field d lets only the first one run. jumpObject performs every scripted move by lerping the
 * achilies transform over scaled time.
 */
using UnityEngine;
using System.Collections;

public class startpalace : MonoBehaviour {

    public Transform can;
    public Transform touch;
    public Transform achilies;
    public Transform stealth;
    public Transform blood;
    public Transform cam;
    public Transform caminside;
    public Transform clear;
    public Transform spartan;
    public Transform camaxis;
    public Transform sword;

    public Transform canvasattack;
    public Transform canvasmovement;

    public Transform canarcher;
    public Transform bip;
    public Transform archer;
    public Transform paricha;

    /// <summary>
    /// These statics are read and written by other scripts and keep their values across scene
    /// loads, so Start sets each one again.
    /// </summary>
    public static bool climb = true;
    public static bool alldown = false;
    public static int ono = -5;

    public static bool playerdead = false;
    public static bool playerwalldead = false;

    public static bool cuts = false;

    public float arrowv = 100;
    public bool arrowonce = true;

    public bool d = false;

    public UnityEngine.UI.Image arrow;

    public GameObject gameover;
    public GameObject fallen;
    public GameObject victory;

    /// <summary>
    /// Waits 4 seconds of scaled time before showing the defeat panels, so after a death at
    /// Time.timeScale 0.5 this takes 8 real seconds.
    /// </summary>
    IEnumerator gf()
    {
        yield return new WaitForSeconds(4);

        gameover.active = true;
        fallen.active = true;

    }

    /// <summary>
    /// Victory counterpart of gf, which shows its panels 2 scaled seconds after it starts.
    /// </summary>
    IEnumerator gv()
    {

        yield return new WaitForSeconds(2);

        gameover.active = true;
        victory.active = true;

    }

    /// <summary>
    /// Adds Time.deltaTime / time to i each frame, so the move spans time seconds of scaled time
    /// and stretches in slow motion. Lerp clamps i above 1, so the last frame lands exactly on
    /// endPos.
    /// </summary>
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

    /// <summary>
    /// Started once from Update when ono reaches 9. It moves Achilles to the archer spot, hides the
    /// sword and paricha, and chains animation waits of 2, 1, 1.5 and 1 seconds before gv.
    /// </summary>
    IEnumerator killarcher()
    {
        

        // A teleport rather than a lerp, so the kill always starts from this spot wherever the
        // player stood.
        achilies.transform.position = new Vector3(0, 0, -102.5f);
        achilies.transform.rotation = Quaternion.Euler(0, 119, 0);
        sword.gameObject.active = false;
        paricha.gameObject.active = false;
        clear.GetComponent<Animation>().Play("clearing");

        bip.GetComponent<Animation>().Play("killarcher");
        camaxis.GetComponent<Animation>().Play("archercam");


        stealth.gameObject.GetComponent<Animation>().CrossFade("run");
        yield return new WaitForSeconds(2);
       
        stealth.gameObject.GetComponent<Animation>().CrossFade("jump");
        yield return new WaitForSeconds(1);
        stealth.gameObject.GetComponent<Animation>().CrossFade("jump to edge");
        yield return new WaitForSeconds(1.5f);


       
        archer.gameObject.GetComponent<Animation>().CrossFade("archerfall");
        yield return new WaitForSeconds(1);
        stealth.gameObject.GetComponent<Animation>().CrossFade("edge drop");
       
     
        StartCoroutine(gv());
    }

    /// <summary>
    /// Scripted climb and kill, started once per cuts flag. The controls are hidden first and come
    /// back only at the very end, so the player cannot steer while the jumpObject moves run. Every
    /// WaitForSeconds uses scaled time, so each timeScale change below alters how long the waits
    /// last in real seconds.
    /// </summary>
    IEnumerator cutscene()
    {
        clear.GetComponent<Animation>().Play("clearing");
        stealth.gameObject.GetComponent<Animation>().CrossFade("climb");
        can.gameObject.active = false;
        touch.gameObject.active = false;

        clear.GetComponent<Animation>().Play("clearing");
        // The start and end points are read now, at call time. This climbs straight up to y 24
        // over 4 seconds, and the 4.2-second wait lets it finish before the next move reads the
        // position.
        StartCoroutine(jumpObject(achilies, new Vector3(-52, achilies.transform.position.y, achilies.transform.position.z),
            new Vector3(-52, 24, achilies.transform.position.z), 4));
        yield return new WaitForSeconds(4.2f);
        stealth.GetComponent<Animation>().CrossFade("edge jump up");
        StartCoroutine(jumpObject(achilies, achilies.transform.position, new Vector3(-52, 26, -13), 0.6f));
        yield return new WaitForSeconds(1);
        StartCoroutine(jumpObject(achilies, achilies.transform.position, new Vector3(-52, 26, -14.66f), 1));

        sword.gameObject.active = true;
        stealth.GetComponent<Animation>().CrossFade("run");
        spartan.GetComponent<Animation>().CrossFade("idlebattle");
        yield return new WaitForSeconds(1);
        // Slow motion: at 0.3 the next one-second wait lasts about 3.3 real seconds.
        Time.timeScale = 0.3f;
        camaxis.GetComponent<Animation>().Play("killanim");

        stealth.GetComponent<Animation>().CrossFade("attack 4");
        StartCoroutine(jumpObject(achilies, achilies.transform.position, new Vector3(-52, 23.55f, -18.17f), 1.2f));
        yield return new WaitForSeconds(1);
        
        // At 1.5 the following half-second wait lasts about 0.33 real seconds.
        Time.timeScale = 1.5f;
        // The blood is spawned one unit below the spartan, read from its transform before the
        // object is destroyed.
        Instantiate(blood, new Vector3(spartan.position.x, spartan.position.y - 1, spartan.position.z), Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
       
        Time.timeScale = 1;
        Destroy(spartan.gameObject);
      
        stealth.GetComponent<Animation>().CrossFade("idle");
        yield return new WaitForSeconds(0.5f);

        stealth.GetComponent<Animation>().CrossFade("run");
        StartCoroutine(jumpObject(achilies, achilies.transform.position,
            new Vector3(-52, 23.55f, -22), 3));
        yield return new WaitForSeconds(3);

        // At 0.2 the half-second wait below lasts 2.5 real seconds.
        Time.timeScale = 0.2f;
        camaxis.GetComponent<Animation>().Play("halfrot");
        stealth.GetComponent<Animation>().CrossFade("edge jump up");
        stealth.GetComponent<Animation>().CrossFadeQueued("edge idle");
        StartCoroutine(jumpObject(achilies, achilies.transform.position, new Vector3(-52, 27, -28), 0.7f));
        yield return new WaitForSeconds(0.5f);
       
        Time.timeScale = 1;
        StartCoroutine(jumpObject(achilies, achilies.transform.position, new Vector3(-52, 0.5f, -28), 3));
        yield return new WaitForSeconds(3);
        stealth.GetComponent<Animation>().CrossFade("edge drop");
        camaxis.GetComponent<Animation>().Play("halrot2");

        yield return new WaitForSeconds(0.5f);
        clear.GetComponent<Animation>().Play("clearing");
        achilies.transform.position = new Vector3(0, 0, -30);

        // ono leaves -5 here, and Update starts killarcher once it reaches 9.
        ono = 0;
        canarcher.gameObject.active = true;
        paricha.gameObject.active = true;

        yield return new WaitForSeconds(1);
        // attackpalace.defence stays true across the four seconds of dodging and is set back to
        // false at the end.
        attackpalace.defence = true;

        stealth.gameObject.GetComponent<Animation>().Play("dodgedown");

        yield return new WaitForSeconds(3);
        stealth.gameObject.GetComponent<Animation>().PlayQueued("dodgeup");

        // The controls return only here, with the attack canvas replacing the movement canvas.
        can.gameObject.active = true;
        touch.gameObject.active = true;
        canvasattack.gameObject.active = true;
        canvasmovement.gameObject.active = false;
        attackpalace.defence = false;

    }


    public void arrowcutscene()
    {
    }

    /// <summary>
    /// Runs as a coroutine: it resets state at once, then turns on the movement controls after the
    /// 18.5-second intro.
    /// </summary>
    IEnumerator Start () {

		alldown =false;
		playerdead =false;
		playerwalldead = false;
		cuts =false;
        climb = true;
        ono = -5;
        arrowonce = true;
        d = false;

        Screen.orientation = ScreenOrientation.LandscapeRight;
		sword.gameObject.active =false;
		paricha.gameObject.active =false;

        arrowv = 100;


        achilies.transform.position = new Vector3(-51.3f, 0, -13.3f);
        achilies.transform.rotation = Quaternion.Euler(0, 180, 0);

        achilies.gameObject.active = true;
        // touch stays hidden after the intro and is first shown at the end of cutscene.
        touch.gameObject.active =false;

        yield return new WaitForSeconds(18.5f);
        stealth.GetComponent<Animation>().CrossFade("jump to edge");
        stealth.GetComponent<Animation>().CrossFadeQueued("edge idle");
        can.gameObject.active = true;
        canvasattack.gameObject.active = false;
        canvasmovement.gameObject.active = true;
        cam.gameObject.active =false;
    }
	// Update is called once per frame
	void Update () {

        // ono is set back to -5 at once, so killarcher starts only once.
        if (ono == 9)
        {
            can.gameObject.active = false;
            touch.gameObject.active = false;
            ono = -5;
            StartCoroutine(killarcher());
        }

        // d is set by whichever death fires first and is reset only in Start, so the two death
        // branches never both run.
        if(playerwalldead && !d)
        {
            d = true;

            can.gameObject.active = false;
            touch.gameObject.active = false;
            achilies.GetComponent<Collider>().enabled = false;
            // The animation speed falls as height grows: k = 1 - min(y, 20) / 20. So y 5 gives
            // 0.75, y 10 gives 0.5, and y 20 or above gives 0, which freezes walldead and death.
            float k = achilies.transform.position.y;
            if (k > 20) k = 20;
            k = k / 20;
            k = 1 - k;
            caminside.GetComponent<Animation>()["walldead"].speed = k;
            stealth.GetComponent<Animation>()["death"].speed = k;
            caminside.GetComponent<Animation>().Play("walldead");
            stealth.GetComponent<Animation>().CrossFade("death");
            // The fall lasts y / 5 seconds and ends at ground level at z -12. For example, a fall
            // from y 10 takes 2 seconds.
            StartCoroutine(jumpObject(achilies, achilies.transform.position,
            new Vector3(achilies.transform.position.x, 0, -12), achilies.transform.position.y / 5));
            StartCoroutine(gf());
        }

		if(playerdead && !d)
        {
            d = true;

            // Half speed stays in effect through the death animations and gf's wait.
            Time.timeScale = 0.5f;
            can.gameObject.active =false;
			touch.gameObject.active =false;
			achilies.GetComponent<Collider>().enabled = false;

			stealth.GetComponent<Animation>().CrossFade("death");
			caminside.GetComponent<Animation>().CrossFade("dead");
            StartCoroutine(gf());

        }
		// Cleared before starting, so each setting of cuts runs cutscene once.
		if(cuts)
		{
			cuts =false;
            
            StartCoroutine(cutscene());
			
		}
	
	}
}
