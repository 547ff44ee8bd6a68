/*
 * Relays every collision on this object to an EnemyBoss02SegmentCollider found at Start on a
 * GameObject looked up by name.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EnemyRemoteCollision : UnityEngine.MonoBehaviour {
    public string myParentName;
    public UnityEngine.GameObject myParent;
    public EnemyBoss02SegmentCollider myParentHull;
    public EnemyRemoteCollision() => myParentName = string.Empty;
    public virtual void Start() {
        // With an empty name, the lookup is skipped and myParentHull keeps any value assigned in
        // the Inspector.
        if (myParentName != string.Empty) {
            myParent = UnityEngine.GameObject.Find(myParentName);
            myParentHull = (EnemyBoss02SegmentCollider)myParent.GetComponent("EnemyBoss02SegmentCollider");
        }
    }
    /// <summary>
    /// Requires myParentHull to be set, either by Start or in the Inspector, before the first
    /// collision.
    /// </summary>
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) => myParentHull.RemoteCollisionReceive(collision);
}
