/*
 * Each frame that the shared homing rate on Ship01MotionManager is positive, this moves the bullet
 * toward the object named "Space_Shooter". The rate is a fixed step applied to x and y separately,
 * and z is never changed. The target is looked up by name again on every such frame.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyBulletHoming : MonoBehaviour
{
    public GameObject trackPlayer;

    /// <summary>
    /// Copied from Ship01MotionManager.enemyhoming on each frame the rate is positive; it is the
    /// distance added to or taken from each axis per frame.
    /// </summary>
    public float curhomingrate;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // At zero or below the bullet is left alone. The step is not scaled by Time.deltaTime, so
        // the homing speed follows the frame rate.
        if (Ship01MotionManager.enemyhoming > 0)
        {
            curhomingrate = Ship01MotionManager.enemyhoming;
            Debug.Log("Bullet will home in @" + curhomingrate);
            trackPlayer = GameObject.Find("Space_Shooter");
            // Each axis steps on its own, so the bullet moves diagonally until one axis lines up.
            // With rate 0.1, bullet x 2 and player x 0, x becomes 1.9. An equal coordinate runs
            // neither branch.
            if (transform.position.x < trackPlayer.transform.position.x)
            {
                Vector3 position = transform.position;
                position.x = transform.position.x + curhomingrate;
                transform.position = position;
            }
            if (transform.position.x > trackPlayer.transform.position.x)
            {
                Vector3 position = transform.position;
                position.x = transform.position.x - curhomingrate;
                transform.position = position;
            }
            if (transform.position.y < trackPlayer.transform.position.y)
            {
                Vector3 position = transform.position;
                position.y = transform.position.y + curhomingrate;
                transform.position = position;
            }
            if (transform.position.y > trackPlayer.transform.position.y)
            {
                Vector3 position = transform.position;
                position.y = transform.position.y - curhomingrate;
                transform.position = position;
            }
        }
    }

    public virtual void Main()
    {
    }
}
