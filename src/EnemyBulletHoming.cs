using System;
using UnityEngine;

[Serializable]
public class EnemyBulletHoming : MonoBehaviour
{
    public GameObject trackPlayer;

    public float curhomingrate;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Homing only runs while the shared rate is positive; zero or negative leaves the shot on
        // its own path.
        if (Ship01MotionManager.enemyhoming > 0)
        {
            curhomingrate = Ship01MotionManager.enemyhoming;
            Debug.Log("Bullet will home in @" + curhomingrate);
            // Looked up by name every frame; if no object named Space_Shooter exists the next line
            // throws.
            trackPlayer = GameObject.Find("Space_Shooter");
            // Each axis moves a fixed step per frame, not scaled by deltaTime, so speed depends on
            // frame rate. A step larger than the gap overshoots and the shot oscillates around the
            // player; z is never changed.
            if (transform.position.x < trackPlayer.transform.position.x)
            {
                float x = transform.position.x + curhomingrate;
                // Transform.position returns a copy, so the edited vector must be written back.
                Vector3 position = transform.position;
                float num = position.x = x;
                Vector3 vector = transform.position = position;
            }
            if (transform.position.x > trackPlayer.transform.position.x)
            {
                float x2 = transform.position.x - curhomingrate;
                Vector3 position2 = transform.position;
                float num2 = position2.x = x2;
                Vector3 vector2 = transform.position = position2;
            }
            if (transform.position.y < trackPlayer.transform.position.y)
            {
                float y = transform.position.y + curhomingrate;
                Vector3 position3 = transform.position;
                float num3 = position3.y = y;
                Vector3 vector3 = transform.position = position3;
            }
            if (transform.position.y > trackPlayer.transform.position.y)
            {
                float y2 = transform.position.y - curhomingrate;
                Vector3 position4 = transform.position;
                float num4 = position4.y = y2;
                Vector3 vector4 = transform.position = position4;
            }
        }
    }

    public virtual void Main()
    {
    }
}
