/*
 * Drains this instance's lifev by 0.003 on each terrain entry and each overlap step, with no sound
 * or shake. When lifev reaches zero, Update refills it to 1 and sets startwater.boatover.
 */
using System;
using UnityEngine;

[Serializable]
public class stealtport : MonoBehaviour
{
	public UnityEngine.UI.Image life;

	public float lifev;

	public bool once;

	public stealtport()
	{
		lifev = 1f;
		once = true;
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider o)
	{
		if (o.name.StartsWith("terrain"))
		{
			life.fillAmount = life.fillAmount - 0.003f;
			lifev -= 0.003f;
		}
	}

	public virtual void OnTriggerStay(Collider o)
	{
		if (o.name.StartsWith("terrain"))
		{
			life.fillAmount = life.fillAmount - 0.003f;
			lifev -= 0.003f;
		}
	}

	public virtual void Update()
	{
		if (!(lifev > 0))
		{
			lifev = 1;
			startwater.boatover = true;
		}
	}

	public virtual void Main()
	{
	}
}
