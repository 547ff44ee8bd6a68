/*
 * Hides the object's renderer at start, then, while the level runs, waits fadeIn seconds, fades
 * the material alpha up, holds for fadeOut seconds, then fades down and hides the object for good.
 */
using System;
using UnityEngine;

[Serializable]
public class GameElementFade : MonoBehaviour
{
	public float fadeIn;

	public float fadeOut;

	public GameElementFade()
	{
		showstate = 1;
		faderate = 0.025f;
		fadeOut = 3f;
	}

	public virtual void Start()
	{
		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = color;
		transform.renderer.enabled = false;
	}

	public virtual void Update()
	{
		float dt = Time.deltaTime;
		if (GameManage.gameover == 1 || GameManage.levelstate != 1)
		{
			return;
		}
		if (fadeIn != 0f && fadecomplete == 0 && showstate == 1)
		{
			fadeCue += dt;
			if (!(fadeCue < fadeIn))
			{
				transform.renderer.enabled = true;
				fadecomplete = -1;
				faderate = 0.025f;
			}
		}
		if (fadeOut != 0f && fadecomplete == 1 && showstate == 1)
		{
			fadeCue += dt;
			if (!(fadeCue < fadeOut))
			{
				fadecomplete = -1;
				faderate = -0.025f;
			}
		}
		if (fadecomplete == -1)
		{
			// Scaled by 60, so the alpha moves 0.025 per frame at 60 fps, and a full fade takes
			// about 0.67 seconds.
			fadeat += dt * (faderate * 60f);
			Color color = renderer.material.color;
			color.a = fadeat;
			renderer.material.color = color;
			if (!(fadeat > 0f))
			{
				fadeat = 0f;
				fadecomplete = 1;
				transform.renderer.enabled = false;
				// A showstate of zero blocks both timers, so the object stays hidden.
				showstate = 0;
			}
			if (!(fadeat < 1f))
			{
				fadeat = 1f;
				fadecomplete = 1;
				// Restarts the timer so the fadeOut hold counts from full opacity.
				fadeCue = 0f;
			}
		}
	}

	public virtual void Main()
	{
	}

	private int showstate;

	private float fadeat;

	private float faderate;

	private int fadecomplete;

	private float fadeCue;
}
