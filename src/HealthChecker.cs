/*
 * Swaps this object's material texture to match ColliderHandle.shipHP, acting only when the value
 * differs from the last one seen. Once the game is over it sets textureLev5 every frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class HealthChecker : MonoBehaviour
{
	// HealthHUDChecker v1.1: Display a displaymode for overall HP, update with ColliderHandle.cs.
	
	public Texture textureLev1;
	public Texture textureLev2;
	public Texture textureLev3;
	public Texture textureLev4;
	public Texture textureLev5;
	public int lastShipHealth = 100;
	
	public virtual void Start ()
	{
		// Set initial value, in case no change occurs in realtime.
		lastShipHealth = ColliderHandle.shipHP;
	}
	
	public virtual void Update ()
	{
		if (GameManage.gameover == 0) {
			int nowShipHealth = ColliderHandle.shipHP;
			if (nowShipHealth != lastShipHealth) {
				// Bands are above 75 for level 1, 51 to 75 for level 2, 26 to 50 for level 3 and 1
				// to 25 for level 4; for example, 60 picks textureLev2.
				if (nowShipHealth > 75) {
					renderer.material.mainTexture = textureLev1;
				}
				else if (nowShipHealth > 50) {
					renderer.material.mainTexture = textureLev2;
				}
				else if (nowShipHealth > 25) {
					renderer.material.mainTexture = textureLev3;
				}
				else if (nowShipHealth > 0) {
					renderer.material.mainTexture = textureLev4;
				}
				Debug.Log("Heath Indicator Updated:" + nowShipHealth);
				lastShipHealth = nowShipHealth;
			}
		}
		else renderer.material.mainTexture = textureLev5;
	}
}
