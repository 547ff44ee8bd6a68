/*
 * Moves an enemy bullet toward negative z each frame while steering it in x and y toward the
 * object named Space_Shooter, using frame-rate-scaled steps. Each axis only steers outside a dead
 * band around the player, and those bands are set in Start. Update removes the bullet once it
 * comes within zrspacing of the camera z in Scene01MotionController.plcamz, or when
 * GameManage.gameover is 1. On collision it ignores enemies and other bullets, passes through
 * objects whose names begin with Enemy, and otherwise spawns a short explosion and destroys
 * itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Enemy02BulletCollide : MonoBehaviour
{
    public Transform explosionPrefab;
    public AudioClip myClip;
    private GameObject trackPlayer;
    /// <summary>
    /// Margin in world units: the bullet is removed once its absolute z comes within this distance
    /// of the camera's absolute z.
    /// </summary>
    private float zrspacing = 1.4f;
    private float zspeedrate = 0.5f;
    private float homeRatey = 0.1f; // Homing control
    private float homeRatex = 0.07f; // Homing control
    public int homingCount;
    /// <summary>
    /// Both cap values are replaced in Start, so these initial values have no effect.
    /// </summary>
    private float homeRatecapy = 0.025f;
    private float homeRatecapx = 0.025f;
    private int homeRatecapfact = 2;
    private int homeRatecapfactX = 16;
    [NonSerialized]
    public static int shotDamage = 20;
    public virtual void Start()
    {
        // The dead band is a multiple of the per-frame step: y gets 2 * 0.1 = 0.2 and x gets 16 *
        // 0.07 = 1.12.
        homeRatecapy = homeRatecapfact * homeRatey;
        homeRatecapx = homeRatecapfactX * homeRatex;
        // Update reads this object's position every frame, so an object with this name must exist
        // when Start runs.
        trackPlayer = GameObject.Find("Space_Shooter");
    }
    public virtual void Update()
    {
        float dist = 0;
        float timeDelta = Time.deltaTime;
        float deltaZSpeed = 0;
        float deltaHomingSpeedX = 0;
        float deltaSpeedXRaw = 0;
        float deltaHomingSpeedY = 0;
        // The rates are per-frame amounts at 60 fps, turned into per-second speeds and then scaled
        // by deltaTime: z moves 0.5 * 60 = 30 units/s, x homes at 4.2 units/s and y at 6 units/s.
        deltaSpeedXRaw = zspeedrate*60;
        deltaHomingSpeedX = homeRatex*60;
        deltaHomingSpeedY = homeRatey*60;
        
        deltaZSpeed = timeDelta * deltaSpeedXRaw;
        deltaHomingSpeedX = timeDelta * deltaHomingSpeedX;
        deltaHomingSpeedY = timeDelta * deltaHomingSpeedY;
        
        if (GameManage.gameover != 1)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y,  (transform.position.z - deltaZSpeed));
            // At 60 fps one x step is 0.07, far smaller than the 1.12 band on either side, so the
            // bullet stops steering inside the band rather than swinging past the player every
            // frame.
            if (transform.position.x < trackPlayer.transform.position.x - homeRatecapx)
            {
                transform.position = new Vector3(transform.position.x + deltaHomingSpeedX, transform.position.y,
                                                 transform.position.z);
            }
            else if (transform.position.x > trackPlayer.transform.position.x + homeRatecapx)
            {
                transform.position = new Vector3(transform.position.x - deltaHomingSpeedX, transform.position.y,
                                                 transform.position.z);
            }
            if (transform.position.y < trackPlayer.transform.position.y - homeRatecapy)
            {
                transform.position = new Vector3(transform.position.x, (transform.position.y + deltaHomingSpeedY),
                                                 transform.position.z);
            }
            else if (transform.position.y > trackPlayer.transform.position.y + homeRatecapy)
            {
                transform.position = new Vector3(transform.position.x, (transform.position.y - deltaHomingSpeedY),
                                                 transform.position.z);
            }
            // Example: with plcamz = -10 and z = -9, dist = 10 - 9 = 1, which is below 1.4, so the
            // bullet is destroyed.
            dist = Mathf.Abs(Scene01MotionController.plcamz) - Mathf.Abs(transform.position.z);
            if (dist < zrspacing)
            {
                Destroy(gameObject);
            }
        }
        else Destroy(gameObject);
    }
    // Collisions with enemies and other bullets are ignored.
    public virtual void OnCollisionEnter(Collision collision)
    {
        int isHit = 1;
        if (collision.gameObject.tag=="Enemies") isHit = 0;
        if (collision.gameObject.tag=="Bullets") isHit = 0;
        if (isHit == 0)
        {
            // Disabling the pair stops later contacts between this bullet and that collider from
            // calling this method again.
            Physics.IgnoreCollision(collision.collider, collider);
            return;
        }
        ContactPoint contact = collision.contacts[0];
        // Turns the explosion so that its up axis follows the surface normal at the first contact.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 position = contact.point;
        string hitsubname = null;
        // A name shorter than five characters is compared whole.
        hitsubname = collision.collider.gameObject.name.Length >= 5 ? collision.collider.gameObject.name.Substring(0, 5) : collision.collider.gameObject.name;
        // A bullet touching an object whose name starts with Enemy is neither destroyed nor given
        // an explosion, and it keeps flying.
        if (hitsubname!="Enemy")
        {
            Transform explosion = null;
            explosion = ((Transform)Instantiate(explosionPrefab, position, rotation));
            // The explosion object is removed after a quarter second, and the bullet is destroyed
            // at once.
            Destroy(explosion.gameObject, 0.25f);
            if (GameManage.deeplog==1) Debug.Log((((("Enemy bullet II hit "+collision.collider.gameObject.name)+", base: ")+hitsubname)+", contact!"));
            Destroy(gameObject);
        }
        else if (GameManage.deeplog==1) Debug.Log((((("Enemy friendly fire "+collision.collider.gameObject.name)+", base: ")+hitsubname)+", ignored"));
    }
}
