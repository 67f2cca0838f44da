using UnityEngine;
using System;

/// <summary>
/// Stationary turret that fires straight in its set direction at a fixed interval.
/// </summary>
public class Tower : Entity
{
    public GameObject projectile;
    public string direction;
    public int damage;

    // Use this for initialization
    void Start()
    {
        // projectile time offset so not two towers shoot at the same time
        projectileDeltaTime = projectileDeltaTime + UnityEngine.Random.Range(0f, 2f);
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        TowerShoot();
        AddCooldown();
    }

    void TowerShoot()
    {
        if (projectileDeltaTime >= projectileInterval)
        {
            // Spawning one unit out along the direction keeps the shot from starting inside the
            // tower.
            Shoot(projectile, gameObject.GetComponent<Entity>().currentPos + GetVector2Direction(direction), GetVector2Direction(direction) * projectileSpeed);
            projectileDeltaTime = 0;
        }
    }

    // update cooldown to delta time
    void AddCooldown()
    {
        // Capped once ready, so the next shot fires on the first frame it is allowed.
        if (projectileDeltaTime < projectileInterval)
        {
            projectileDeltaTime = projectileDeltaTime + Time.deltaTime;
        }
    }
}
