/*
 * Shows or hides the turret's renderer to match the shared static flag showturret; it starts
 * hidden, and all turrets follow the same flag.
 */
using UnityEngine;
using System;

[Serializable]
public class Enemy04Turret : MonoBehaviour
{
	[NonSerialized]
	public static int showturret = 0;

    public void Start ()
    {
        transform.renderer.enabled = false;
    }

    public void Update ()
    {
        bool rightStart = true;

        // Writes the renderer flag only when it differs from the wanted state.
        if (showturret == 1)
        {
            if(transform.renderer.enabled != true) transform.renderer.enabled = true;
        }
        else
        {
            if(transform.renderer.enabled == rightStart) transform.renderer.enabled = false;
        }

    }
}
