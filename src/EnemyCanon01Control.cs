/*
 * Makes a canon appear and fire its child beams once the camera comes within range along z. It
 * then turns the canon about z up to a fixed total angle. When the camera has moved well past it,
 * its beams are stopped. Integer 0/1 flags keep the spawn, fire and past-camera steps to one run
 * each. Once spawned, the spawn branch is never reached again.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyCanon01Control : MonoBehaviour
{
    /// <summary>
    /// The gap along z between the camera and this canon, using absolute values. For example,
    /// plcamz -300 and z 100 give 300 - 100 = 200. It turns negative once the camera's |z| passes
    /// the canon's.
    /// </summary>
    private float zndistance;

    private int gunBeamFired;

    private int spawned;

    private int killed;

    public float rotateRate;

    /// <summary>
    /// Total absolute degrees turned. When it reaches rotateCap (35, set in the constructor),
    /// rotateRate is zeroed and the canon does not turn again.
    /// </summary>
    private float rotateCount;

    private float rotateCap;

    public EnemyCanon01Control()
    {
        rotateCap = 35;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        zndistance = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
        if (spawned == 1)
        {
            if (rotateRate != 0)
            {
                transform.Rotate(0f, 0f, rotateRate * Time.deltaTime);
                rotateCount += Mathf.Abs(rotateRate * Time.deltaTime);
                if (rotateCount >= rotateCap)
                {
                    Debug.Log("Canon rotated too much (" + rotateCount + "), stopped.");
                    rotateRate = 0f;
                }
            }
            // This needs zndistance at or below -100 with killed still 0. After the single pass
            // that sets killed to 1, later frames return here.
            if (!(zndistance <= -100f) || killed != 0)
            {
                return;
            }
            Debug.Log("Canon passed & destroyed @ x" + transform.position.x + " y" + transform.position.y + " z" + transform.position.z + " ");
            if (gunBeamFired == 1)
            {
                gunBeamFired = 0;
                foreach (EnemyBeamController beam in GetComponentsInChildren(typeof(EnemyBeamController)))
                {
                    beam.stopBeam();
                }
            }
            killed = 1;
            return;
        }
        // Only reached while spawned is 0, because both paths of the spawned branch return.
        // Rotation therefore starts on the next frame.
        if (zndistance <= 250f)
        {
            transform.renderer.enabled = true;
            spawned = 1;
            Debug.Log("Canon spawned @ x" + transform.position.x + " y" + transform.position.y + " z" + transform.position.z + " ");
            if (gunBeamFired == 0)
            {
                gunBeamFired = 1;
                foreach (EnemyBeamController beam in GetComponentsInChildren(typeof(EnemyBeamController)))
                {
                    beam.fireBeam();
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
