/*
 * Scrolls the main texture along v over time at escrollSpeed, giving an animated thruster.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy02ThrustSpin : MonoBehaviour
{
    public float escrollSpeed = 1.5f;
    public virtual void Update()
    {
        float offset = Time.time*escrollSpeed;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(0,0-offset));
    }
}
