using System;
using UnityEngine;

/// <summary>
/// Moves its object along a spline through the node points placed in the scene (splineNodes, in
/// order). While enableMovement is 1, progressMade runs from 0 to exactly 1 at speed per second and
/// the object is put at that point of the curve; while enableRotation is 1 it is turned along the
/// curve on the axes whose enableRotationPitch/Yaw/Roll are 1.
/// </summary>
[Serializable]
public class shipSplineAnimator : MonoBehaviour
{
	public Transform[] splineNodes;
	public int enableMovement = 0;
	public float speed = 0.1f;
	public float progressMade = 0;
	public int enableRotation = 1;
	public int enableRotationPitch = 1;
	public int enableRotationYaw = 1;
	public int enableRotationRoll = 1;

	public virtual void Update()
	{
		if (enableMovement != 1 || splineNodes == null || splineNodes.Length < 2)
		{
			return;
		}
		progressMade = Mathf.Clamp01(progressMade + speed * Time.deltaTime);
		Vector3 point = pointAt(progressMade);
		Vector3 ahead = pointAt(Mathf.Clamp01(progressMade + 0.01f)) - pointAt(Mathf.Clamp01(progressMade - 0.01f));
		transform.position = point;
		if (enableRotation == 1 && ahead.magnitude > 0.0001f)
		{
			// Only the enabled axes follow the curve; the others keep the angle they have.
			Vector3 want = Quaternion.LookRotation(ahead).eulerAngles;
			Vector3 have = transform.rotation.eulerAngles;
			if (enableRotationPitch != 1)
				want.x = have.x;
			if (enableRotationYaw != 1)
				want.y = have.y;
			if (enableRotationRoll != 1)
				want.z = have.z;
			transform.rotation = Quaternion.Euler(want);
		}
	}

	/// <summary>The Catmull-Rom curve through the nodes at t (0 at the first node, 1 at the last).</summary>
	private Vector3 pointAt(float t)
	{
		int segments = splineNodes.Length - 1;
		float scaled = t * segments;
		int i = Math.Min((int)scaled, segments - 1);
		float u = scaled - i;
		Vector3 p0 = splineNodes[Math.Max(i - 1, 0)].position;
		Vector3 p1 = splineNodes[i].position;
		Vector3 p2 = splineNodes[i + 1].position;
		Vector3 p3 = splineNodes[Math.Min(i + 2, segments)].position;
		return 0.5f * ((2 * p1) + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
	}
}
