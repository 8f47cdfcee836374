/*
 * Shows a frame rate on the attached GUIText, averaged over windows of about half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class fps : MonoBehaviour
{

	public int m_frameCounter;
	public float m_timeCounter;
	public float m_lastFramerate;
	public float m_refreshTime;
	public string apiv;

	public void Start()
	{
		m_frameCounter = 0;
		m_timeCounter = 0;
		m_lastFramerate = 0;
		m_refreshTime = 0.5f;
	}

	public void Update()
	{
		if (m_timeCounter >= m_refreshTime)
		{
			// A window has closed, so average it. For example, 31 frames in 0.52 s gives about
			// 59.6. Both counters then restart.
			m_lastFramerate = m_frameCounter / m_timeCounter;
			m_frameCounter = 0;
			m_timeCounter = 0;
		}
		else
		{
			m_timeCounter += Time.deltaTime;
			m_frameCounter++;
		}
		// This is written every frame, but the value only changes when a window closes, so it
		// reads 0 until the first half second has passed.
		GetComponent<GUIText>().text = String.Empty + m_lastFramerate;
	}

	public void Main()
	{

	}
}
