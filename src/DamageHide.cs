using UnityEngine;

/// <summary>
/// No behaviour; has nothing to do.
/// </summary>
[System.Serializable]
public class DamageHide : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
