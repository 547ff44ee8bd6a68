using UnityEngine;

[System.Serializable]
public class CollisionWithTerrain : MonoBehaviour {

	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}	
	
	/// <summary>
	/// Only logs; it does not change the object.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision) {
		Debug.Log ("Smash into landscape");
	}
}
