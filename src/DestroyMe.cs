using UnityEngine;

[System.Serializable]
public class DestroyMe : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		// Removes the object 1.5 seconds after it starts.
		Destroy(gameObject,1.5f);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
