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
		int i = 0;
		Color color = renderer.material.color;
		float num;
		color.a = (num = i);
		Color color2;
		renderer.material.color = (color2 = color);
		transform.renderer.enabled = false;
	}

	public virtual void Update()
	{
		float num = Time.deltaTime;
		int num2 = 0;
		if (GameManage.gameover == 1 || GameManage.levelstate != 1)
		{
			return;
		}
		// A fadeIn of 0 never starts a fade, so the element stays hidden.
		if (fadeIn != (float)num2 && fadecomplete == num2 && showstate == 1)
		{
			fadeCue += num;
			if (!(fadeCue < fadeIn))
			{
				transform.renderer.enabled = true;
				fadecomplete = -1;
				faderate = 0.025f;
			}
		}
		// Fade-out timing starts only once fade-in has reached full alpha, since reaching 1 resets
		// fadeCue to 0 and sets fadecomplete to 1.
		if (fadeOut != (float)num2 && fadecomplete == 1 && showstate == 1)
		{
			fadeCue += num;
			if (!(fadeCue < fadeOut))
			{
				fadecomplete = -1;
				faderate = -0.025f;
			}
		}
		if (fadecomplete == -1)
		{
			float num3 = 0f;
			float num4 = 0f;
			// Rate is per 60 fps frame, scaled by deltaTime: 0.025 * 60 = 1.5 alpha per second, so
			// a full fade takes about 0.67 s.
			num4 = faderate * 60f;
			num3 = num * num4;
			fadeat += num3;
			float num5 = fadeat;
			Color color = renderer.material.color;
			float num6;
			color.a = (num6 = num5);
			Color color2;
			renderer.material.color = (color2 = color);
			// Reaching zero sets showstate to 0, so the element never shows again.
			if (!(fadeat > 0f))
			{
				fadeat = 0f;
				fadecomplete = num2 + 1;
				transform.renderer.enabled = false;
				showstate = num2;
			}
			if (!(fadeat < 1f))
			{
				fadeat = 1f;
				fadecomplete = num2 + 1;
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
