/*
 * Four small per-frame behaviours for scene objects: a texture scroll, two constant spins, and an
 * object that copies another object's position plus an offset. Only FollowSomething keeps state.
 * Its Start picks the target once, and its Update then follows the target, hides or shows its own
 * renderer to match it, and removes itself once the target is gone. Its integer fields act as
 * switches, where 0 means off.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyThrustSpin : MonoBehaviour
{
    private float escrollSpeed=0.6f;

    // Update is called once per frame
    public virtual void Update()
    {
        if (transform.renderer.enabled)
        {
            // The offset grows with game time; at 10 seconds it is 6, applied as -6 on the V axis,
            // so the texture slides steadily along V.
            float offset = Time.time * escrollSpeed;
            renderer.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
        }
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class CircleRotate1 : MonoBehaviour
{
    // Update is called once per frame
    public virtual void Update()
    {
        // Turns 15 degrees per second about the local up axis, whatever the frame rate.
        transform.Rotate( (Vector3.up * Time.deltaTime) * 15);
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class CircleRotate2 : MonoBehaviour
{
    // Update is called once per frame
    public virtual void Update()
    {
        // Down times -2 equals up times 2, so this spins the same way as CircleRotate1, at 2
        // degrees per second.
        transform.Rotate((Vector3.down * Time.deltaTime) * -2);
    }

    public virtual void Main()
    {
    }
}


[Serializable]
public class FollowSomething : MonoBehaviour
{
    public string followObject="Space_Shooter";
    public GameObject trackObject;
    public float offx;
    public float offy;
    public float offz;
    public int forcehideoff;
    public int preventSabotage;
    public int DONOTMURDERCHILDRENONSTARTUP;
    /// <summary>
    /// Set to 1 once the fixed position is captured, so the loff values are taken only on the first
    /// following frame.
    /// </summary>
    private int loffdone = 0;
    private float loffx;
    private float loffy;
    private float loffz;
    public int fixedPosition;
    // Use this for initialization
    public virtual void Start()
    {
        if (preventSabotage == 0)
        {
            if (followObject != string.Empty)
            {
                			// With followObject set to "auto", this lookup runs first and the
                			// parent then replaces it below, so "auto" needs a parent transform.
                			trackObject=GameObject.Find(followObject);
		                    if(forcehideoff==0)renderer.enabled=false;};
		                    if(followObject=="auto"){
			                trackObject=transform.parent.gameObject;
			                    if(forcehideoff==0)renderer.enabled=false;}
		    }
        }
    public virtual void  OnParticleCollision (GameObject other){
		Debug.Log(other.name+" Particle Collision Registered with "+gameObject.name+"?!");
	}

    // Update is called once per frame
    public virtual void Update()
    {
        if (followObject != string.Empty){
            if (trackObject != null)
            {
                // With forcehideoff set, the object always follows; otherwise it follows only
                // while the target's renderer is on and neither protection flag is set.
                int checkOK = 0;
                if (forcehideoff == 0)
                {
                    if (DONOTMURDERCHILDRENONSTARTUP == 0 && preventSabotage == 0 && trackObject.renderer.enabled){
                        checkOK = 1;
                        }
                }
                else
                {
                    checkOK = 1;
                }
                if (checkOK == 1)
                {
                    if (DONOTMURDERCHILDRENONSTARTUP == 0 &&preventSabotage==0 && renderer.enabled==false && forcehideoff == 0) renderer.enabled = true;
                    if (fixedPosition == 0)
                    {
                        // Each axis is the target's coordinate plus its offset: a target at x 3
                        // with offx 2 puts this object at x 5.
                        transform.position = new Vector3(trackObject.transform.position.x + offx, transform.position.y, transform.position.z);
                        transform.position = new Vector3(transform.position.x, trackObject.transform.position.y + offy, transform.position.z);
                        transform.position = new Vector3(transform.position.x, transform.position.y, trackObject.transform.position.z + offz);
                    }
                    else
                    {
                        // Because these values are captured once, the object stays where the
                        // target plus offset was on the first following frame, even as the target
                        // moves.
                        if (loffdone == 0){
                            loffx = trackObject.transform.position.x + offx;
                            loffy = trackObject.transform.position.y + offy;
                            loffz = trackObject.transform.position.z + offz;
                            loffdone = 1;
                            }
                        transform.position = new Vector3(loffx, transform.position.y, transform.position.z);
                        transform.position = new Vector3(transform.position.x, loffy, transform.position.z);
                        transform.position = new Vector3(transform.position.x, transform.position.y, loffz);
                    }
                }
                else if (preventSabotage == 0 && forcehideoff == 0)
                {
                    renderer.enabled = false;
                }
            }
            else
            {
                // A destroyed target compares equal to null in Unity, so this object removes
                // itself when its target goes, unless DONOTMURDERCHILDRENONSTARTUP is set.
                if(DONOTMURDERCHILDRENONSTARTUP==0)
                 Destroy(gameObject);
            }
        }
    }
    public virtual void Main()
    {
    }
}
