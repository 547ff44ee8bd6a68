/*
 * Scrolls this object's main texture vertically at scrollSpeed UV units per second since startup,
 * at the fixed horizontal offset offsetX.
 */
using UnityEngine;

public class SubspaceMotion : MonoBehaviour {
	
	private int spawned;
	private float zndistance;
	
	public float scrollSpeed = .40f;
	public float offsetX;
	
	public virtual void Start ()
	{
	

	}
	
	public virtual void Update ()
	{
	
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offsetX, offset));
	
	}
}
