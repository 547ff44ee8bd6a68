/*
 * Sweeps a beam emitter through X and Y angles and turns the EnemyBeamController components on its
 * children on and off. Another component sets fireBeam, and a change is detected by comparing it
 * with lastFireBeam. A value of 1 fires every child beam; any other value stops them and rotates
 * back to the minimum sweep angles. While firing, Update turns the transform toward
 * commandSweepX/Y.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyBeamDriver : MonoBehaviour
{
    public int fireBeam;
    /// <summary>
    /// Holds the fireBeam value from the previous frame, so child beams start or stop only on a
    /// change.
    /// </summary>
    private int lastFireBeam = 0;
    public float minSweepX = 25;
    public float minSweepY = 25;
    public float commandSweepX = 25;
    public float commandSweepY = 25;
    private float commandPrecision = 0.005f;
    public float sweepRate = 10.0f;
    /// <summary>
    /// The angles already applied, tracked here because the rotations are relative and not read
    /// back from the transform.
    /// </summary>
    private float currentSweepX;
    private float currentSweepY;

    public void Start()
    {
    }

/// <summary>
/// Rotates by the difference from the tracked angles to the minimum, so the transform and
/// currentSweep stay in step; Rotate works in local space by default.
/// </summary>
public void resetBeam()
{
    transform.Rotate(-currentSweepX + minSweepX,0,0);
    transform.Rotate(0,-currentSweepY + minSweepY,0);
    currentSweepX = minSweepX;
    currentSweepY = minSweepY;
}

	public void Update()
	{
        if(lastFireBeam != fireBeam)
        {
            Component[] comps = null;
            if (fireBeam == 1)
            {
                comps = GetComponentsInChildren(typeof(EnemyBeamController));
                foreach (EnemyBeamController comp in comps)
                    comp.fireBeam();
            }
            else
            {
                comps = GetComponentsInChildren(typeof(EnemyBeamController));
                foreach (EnemyBeamController comp in comps)
                    comp.stopBeam();
                resetBeam();
            }
            lastFireBeam = fireBeam;
        }
        if (fireBeam == 1)
        {
            float sf = 0;
            sf = Time.deltaTime * sweepRate;
            // Moves at sweepRate degrees per second toward the command, never past it; within
            // commandPrecision the command falls back to the minimum, so the beam sweeps back on
            // its own.
            float sx = Mathf.Min(sf, Mathf.Abs(commandSweepX - currentSweepX));
            // Example: sweepRate 10 and a 0.02 s frame give sf = 0.2°. With command 40 and current
            // 39.9, sx = 0.1, so the beam lands exactly on 40.
            float sy = Mathf.Min(sf, Mathf.Abs(commandSweepY - currentSweepY));
            if(currentSweepX > commandSweepX + commandPrecision)
            {
                transform.Rotate(-sx,0,0);
                currentSweepX = currentSweepX - sx;
            }
            else if(currentSweepX < commandSweepX - commandPrecision)
            {
                transform.Rotate(sx,0,0);
                currentSweepX = currentSweepX + sx;
            }
            else commandSweepX = minSweepX;
            if(currentSweepY > commandSweepY + commandPrecision)
            {
                transform.Rotate(0,-sy,0);
                currentSweepY = currentSweepY - sy;
            }
            else if(currentSweepY < commandSweepY - commandPrecision)
            {
                transform.Rotate(0,sy,0);
                currentSweepY = currentSweepY + sy;
            }
            else commandSweepY = minSweepY;
        }
	}
}
