/*
 * Schedules its own game object for destruction destroyDelay seconds (1.1 by default) after Start
 * runs.
 */
using System;
using UnityEngine;



[System.Serializable]
public class CannotDetroyMyself : MonoBehaviour
{
	public	float	destroyDelay;


	public CannotDetroyMyself() { destroyDelay	= 1.1f; }


	public virtual void Start () { Destroy(gameObject, destroyDelay); }


	public virtual void Update () {}
}
