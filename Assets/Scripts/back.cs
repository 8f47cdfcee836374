/*
 * Level navigation. Each handler sets the static load.a and loads the scene at build index 10.
 * Escape also plays backm, sets menu.home to 1 and saves a-1 under the current key in PlayerPrefs,
 * where a is the value set on the component.
 */
using System;
using UnityEngine;

[Serializable]
public class back : MonoBehaviour
{
    public int a = 0;
    public AudioClip backm;

    public virtual void home()
    {
        Debug.Log("hhh" + a);
        load.a = 0;
        Application.LoadLevel(10);
    }

    public virtual void again()
    {
        Debug.Log("aaaa" + a);
        load.a = a;
        Application.LoadLevel(10);
    }

    /// <summary>
    /// Advances load.a to a+1 but wraps after 9: a=3 gives 4, and a=9 gives 0.
    /// </summary>
    public virtual void next()
    {
        load.a = a + 1;

        if (a == 9)
            load.a = 0;

        Application.LoadLevel(10);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GetComponent<AudioSource>().PlayOneShot(backm);
            menu.home = 1;
            PlayerPrefs.SetInt("current", a - 1);
            load.a = 0;
            Application.LoadLevel(10);
        }
    }

    /// <summary>
    /// Resets timeScale to 1 on scene start, since it is global and survives scene loads.
    /// </summary>
    public virtual void Start() => Time.timeScale = 1f;

    /// <summary>
    /// Stores rated as 1 in PlayerPrefs, then opens the store page through a market link.
    /// </summary>
    public virtual void rate()
    {
        Debug.Log("rate");
        PlayerPrefs.SetInt("rated", 1);
        Application.OpenURL("market://details?id=mirodor.assassination.corp");
    }

    public virtual void Main()
    {
    }
}
