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
    private float capDistance;
    private float flrDistance;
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
    /// myVal runs from 0 to 1: at 0 the panel is grey (0, 0.5, 0.5), at 1 pure red; the health
    /// cutoff tracks the same value.
    /// </summary>
    public virtual void updateRed(float myVal)
    {
        float num = myVal;
        Color color = myPanel.transform.renderer.material.color;
        float num2 = color.r = num;
        Color color2 = myPanel.transform.renderer.material.color = color;
        float num3 = (1f - myVal) * 0.5f;
        Color color3 = myPanel.transform.renderer.material.color;
        float num4 = color3.g = num3;
        Color color4 = myPanel.transform.renderer.material.color = color3;
        float num5 = (1f - myVal) * 0.5f;
        Color color5 = myPanel.transform.renderer.material.color;
        float num6 = color5.b = num5;
        Color color6 = myPanel.transform.renderer.material.color = color5;
        if (hasHealth == 1)
        {
            // alphaMax divides out, so the cutoff equals myVal.
            healthPanel.transform.renderer.material.SetFloat("_Cutoff", myVal * alphaMax / alphaMax);
        }
    }

    public virtual void Start()
    {
        Debug.Log("Enemy Indicator Script Spawned");
        playerAssigned = GameObject.Find("Space_Shooter");
        myPanel = transform.Find("EnemyIndicator").gameObject;
        if (hasHealth == 1)
        {
            healthPanel = transform.Find("EnemyHealth").gameObject;
        }
        // Starts the marker at the zero-red colour; Find throws if the child panels are missing.
        updateRed(0f);
    }

    public virtual void Update()
    {
        if (enemyAssigned != null && playerAssigned != null)
        {
            float num;
            float distanceToPlayer;
            // Snap onto the enemy first, then raise by indicatorOffset so the marker hovers above
            // it.
            Vector3 position = transform.position = enemyAssigned.transform.position;
            float y = position.y + indicatorOffset;
            Vector3 position2 = transform.position;
            float num2 = position2.y = y;
            Vector3 vector = transform.position = position2;
            // Remembers that an enemy was once assigned so its later loss destroys the marker,
            // while a marker never assigned one survives.
            wasNotNull = 1;
            distanceToPlayer = (num = 0f);
            distanceToPlayer = Vector3.Distance(playerAssigned.transform.position, transform.position);
            // Within 30 units alpha scales from 0 at 4 units to 1 at 30; e.g. 17 units gives 0.5.
            // At 4 or closer alpha is left unchanged.
            if (distanceToPlayer <= capDistance)
            {
                if (distanceToPlayer > flrDistance)
                {
                    float num3 = (distanceToPlayer - flrDistance) / (capDistance - flrDistance);
                    Color color = myPanel.transform.renderer.material.color;
                    float num4 = color.a = num3;
                    Color color2 = myPanel.transform.renderer.material.color = color;
                    if (hasHealth == 1)
                    {
                        // Health panel alpha is distance over 10, clamped to 0.6..1; e.g. 8 units
                        // gives 0.8.
                        num = distanceToPlayer / 10f;
                        if (num > 1f)
                        {
                            num = 1f;
                        }
                        if (num < 0.6f)
                        {
                            num = 0.6f;
                        }
                        float num5 = num;
                        Color color3 = healthPanel.transform.renderer.material.color;
                        float num6 = color3.a = num5;
                        Color color4 = healthPanel.transform.renderer.material.color = color3;
                    }
                }
            }
            else
            {
                // Beyond capDistance both panels are fully opaque.
                int num7 = 1;
                Color color5 = myPanel.transform.renderer.material.color;
                float num8 = color5.a = num7;
                Color color6 = myPanel.transform.renderer.material.color = color5;
                if (hasHealth == 1)
                {
                    int num9 = 1;
                    Color color7 = healthPanel.transform.renderer.material.color;
                    float num10 = color7.a = num9;
                    Color color8 = healthPanel.transform.renderer.material.color = color7;
                }
            }
        }
        else
        {
            if (wasNotNull == 1)
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
        if (playerAssigned != null)
        {
            // Face the player, then turn to a yaw of -180 and a pitch of 0 through the Euler
            // angles, keeping the roll.
            transform.LookAt(playerAssigned.transform);
            int y2 = -180;
            Vector3 rotation = transform.rotation.eulerAngles;
            float num11 = rotation.y = y2;
            Quaternion rotation2 = transform.rotation = Quaternion.Euler(rotation);
            int x = 0;
            rotation = transform.rotation.eulerAngles;
            float num12 = rotation.x = x;
            rotation2 = (transform.rotation = Quaternion.Euler(rotation));
        }
    }

    public virtual void Main()
    {
    }
}
