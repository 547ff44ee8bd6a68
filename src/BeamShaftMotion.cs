/*
 * Fades a beam's material in and scrolls its texture while GameManage.levelstate is 1 and gameover
 * is not 1. It starts hidden and fully transparent, so the fade only begins once its renderer is
 * enabled elsewhere.
 */
using System;
using UnityEngine;


[System.Serializable]
public class BeamShaftMotion : MonoBehaviour
{
	private	int		spawned;
	private	float	zndistance;

	public float	scrollSpeed;

	public int transparent;


	public BeamShaftMotion()
	{
		scrollSpeed	= 1.2f;
	}


	public virtual void Start ()
	{
		transform.renderer.enabled	= false;
		float hidden	= 0;
		Color	newColor	= renderer.material.color;

		newColor.a	= hidden;
		renderer.material.color	= newColor;

		transparent	= 1;
	}

	public virtual void Update ()
	{
		bool t	= true;

		if ((GameManage.levelstate == 1) && (GameManage.gameover != 1))
		{
			if (transform.renderer.enabled	== t)
			{
				if (renderer.material.color.a < 0.65f)
				{	
					Color	newColor	= renderer.material.color;
	          		// Alpha rises by 0.5 per second, reaching the 0.65 cap from zero in about 1.3
	          		// seconds; the check below clamps the last frame's overshoot.
	          		newColor.a			= renderer.material.color.a + 0.5f * Time.deltaTime;
	            	renderer.material.color = newColor;

					if (renderer.material.color.a > 0.65f)
					{
						Color	withAlpha	= renderer.material.color;
	          			withAlpha.a			= 0.65f;
	            		renderer.material.color = withAlpha;
					}
				}
				
				float	offset	= Time.time*scrollSpeed;
				renderer.material.SetTextureOffset("_MainTex", new Vector2(0, -offset));
				// Marks the beam as shown, so that once the renderer is disabled the else branch
				// resets alpha to 0 and the next showing fades in again.
				transparent	= 0;
			}
			else
			{
				if (transparent == 0)
				{
					Color	newColor	= renderer.material.color;

					newColor.a	= 0;
					renderer.material.color	= newColor;

				}
				
			}
		}			
	}
}
