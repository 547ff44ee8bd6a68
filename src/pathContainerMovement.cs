/*
 * Keeps a path object travelling with the camera along z for a limited time once the camera comes
 * within playerSpacing of it. It is removed after playerTrailFor seconds, when the camera has gone
 * more than 100 units past it, or one second after game over.
 */
using UnityEngine;

public class pathContainerMovement : MonoBehaviour {
	
	public float playerSpacing = 21;
	public float playerTrailFor = 10;
	private float overKill = 100;
	
	private float playerTrailAt = 0;
	
	public virtual void Start () {
	
		
	
	}
	
	public virtual void Update () {
	
		if (GameManage.gameover == 1)
		{
			Destroy(gameObject, 1);
		}
		else if (GameManage.levelstate == 1)
		{	
		
			// Camera-to-object gap along z measured by absolute values. It is positive while the
			// object is still ahead of the camera.
			float distance = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
		
			if (!(distance > playerSpacing))
			{
				// Once past −100, the object is removed instead of trailing; otherwise it is held
				// playerSpacing ahead of plcamz and its trail time accumulates.
				if (!(distance >= -overKill))
				{
					Destroy(gameObject, .5f);
				}
				else
				{
					
					if (playerTrailAt == 0) Debug.Log("Path");
					
					playerTrailAt = playerTrailAt + Time.deltaTime;
				
					Vector3 position = transform.position;
					position.z = Scene01MotionController.plcamz + playerSpacing;
					transform.position = position;
					
					if (playerTrailAt > playerTrailFor)
					{
						Debug.Log(name+" path has expired after "+playerTrailAt);
						Destroy(gameObject);
					}
				}
			}
		}
	}
}
