/*
 * Keeps a marker floating indicatorOffset above an assigned enemy and turned toward the object
 * named "Space_Shooter". The marker's alpha is set from its distance to the player, and an
 * optional health panel fades the same way. updateRed tints the panel and sets the health cutoff.
 * Start must find the child panels before Update or updateRed touch them. If the enemy or player
 * becomes null after the enemy had been followed, the marker destroys itself.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyIndicatorFollow : MonoBehaviour
{
    public GameObject enemyAssigned;
    public GameObject playerAssigned;
    public GameObject myPanel;
    public GameObject healthPanel;
    /// <summary>
    /// Distances in world units. At or beyond capDistance the panel is opaque. Between flrDistance
    /// and capDistance its alpha rises linearly from 0 to 1.
    /// </summary>
    private float capDistance;
    private float flrDistance;
    /// <summary>
    /// Set to 1 once an enemy has been followed. After that, a null enemy or player destroys this
    /// object, while a marker that never had an enemy stays.
    /// </summary>
    private int wasNotNull;
    public float indicatorOffset;
    public int hasHealth;
    private float alphaMax;

    public EnemyIndicatorFollow() {
        capDistance = 30f;
        flrDistance = 4f;
        indicatorOffset = 1f;
        alphaMax = 1f;
    }

    /// <summary>
    /// Red is myVal, and green and blue are each (1 - myVal) * 0.5. So 0 gives (0, 0.5, 0.5), 0.4
    /// gives (0.4, 0.3, 0.3), and 1 gives (1, 0, 0). Alpha is left as it is.
    /// </summary>
    public virtual void updateRed(float myVal)
    {
        Color withRed = myPanel.transform.renderer.material.color;
        withRed.r = myVal;
        myPanel.transform.renderer.material.color = withRed;
        Color withGreen = myPanel.transform.renderer.material.color;
        withGreen.g = (1f - myVal) * 0.5f;
        myPanel.transform.renderer.material.color = withGreen;
        Color withBlue = myPanel.transform.renderer.material.color;
        withBlue.b = (1f - myVal) * 0.5f;
        myPanel.transform.renderer.material.color = withBlue;
        if (hasHealth == 1)
        {
            // alphaMax cancels out, so the cutoff is simply myVal.
            healthPanel.transform.renderer.material.SetFloat("_Cutoff", myVal * alphaMax / alphaMax);
        }
    }

    public virtual void Start()
    {
        Debug.Log("Enemy Indicator Script Spawned");
        playerAssigned = GameObject.Find("Space_Shooter");
        // Needs a child named EnemyIndicator. healthPanel is only assigned here, so hasHealth must
        // already be 1 when Start runs.
        myPanel = transform.Find("EnemyIndicator").gameObject;
        if (hasHealth == 1)
        {
            healthPanel = transform.Find("EnemyHealth").gameObject;
        }
        updateRed(0f);
    }

    public virtual void Update()
    {
        if (enemyAssigned != null && playerAssigned != null)
        {
            float healthAlpha;
            float distanceToPlayer;
            // Copies the enemy's position, then writes y as the enemy's y plus indicatorOffset.
            // Because position keeps the enemy's y, the offset does not build up over frames.
            Vector3 position = transform.position = enemyAssigned.transform.position;
            Vector3 raised = transform.position;
            raised.y = position.y + indicatorOffset;
            transform.position = raised;
            wasNotNull = 1;
            distanceToPlayer = Vector3.Distance(playerAssigned.transform.position, transform.position);
            if (distanceToPlayer <= capDistance)
            {
                // At flrDistance or closer nothing is written, so the panel keeps its last alpha.
                // For example, distance 17 gives (17 - 4) / 26 = 0.5.
                if (distanceToPlayer > flrDistance)
                {
                    Color withAlpha = myPanel.transform.renderer.material.color;
                    withAlpha.a = (distanceToPlayer - flrDistance) / (capDistance - flrDistance);
                    myPanel.transform.renderer.material.color = withAlpha;
                    if (hasHealth == 1)
                    {
                        // Distance / 10, clamped to 0.6..1. So 5 gives 0.6, 8 gives 0.8, and 12
                        // gives 1.
                        healthAlpha = distanceToPlayer / 10f;
                        if (healthAlpha > 1f)
                        {
                            healthAlpha = 1f;
                        }
                        if (healthAlpha < 0.6f)
                        {
                            healthAlpha = 0.6f;
                        }
                        Color healthColor = healthPanel.transform.renderer.material.color;
                        healthColor.a = healthAlpha;
                        healthPanel.transform.renderer.material.color = healthColor;
                    }
                }
            }
            else
            {
                Color withAlpha = myPanel.transform.renderer.material.color;
                withAlpha.a = 1;
                myPanel.transform.renderer.material.color = withAlpha;
                if (hasHealth == 1)
                {
                    Color healthColor = healthPanel.transform.renderer.material.color;
                    healthColor.a = 1;
                    healthPanel.transform.renderer.material.color = healthColor;
                }
            }
        }
        else
        {
            if (wasNotNull == 1)
            {
                // Unity treats a destroyed object as equal to null, so destroying the followed
                // enemy reaches this.
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        if (playerAssigned != null)
        {
            // Face the player, then turn to a yaw of -180 and a pitch of 0 through the Euler
            // angles, keeping the roll.
            transform.LookAt(playerAssigned.transform);
            Vector3 rotation = transform.rotation.eulerAngles;
            rotation.y = -180;
            transform.rotation = Quaternion.Euler(rotation);
            rotation = transform.rotation.eulerAngles;
            rotation.x = 0;
            transform.rotation = Quaternion.Euler(rotation);
        }
    }

    public virtual void Main()
    {
    }
}
