/*
 * Hides each turret's renderer at Start, then every frame shows or hides it to match the shared
 * static showturret flag, where 1 means visible.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyBoss02Turret : MonoBehaviour
{
	[NonSerialized]
	public static int showturret;

	public virtual void Start()
	{
		transform.renderer.enabled = false;
	}

	public virtual void Update()
	{
		bool enabled = true;
		if (showturret == 1)
		{
			if (!transform.renderer.enabled)
				transform.renderer.enabled = true;
		}
		else if (transform.renderer.enabled == enabled)
		{
			transform.renderer.enabled = false;
		}
	}
}
