/*
 * Hazard that subtracts damage from an Entity entering its trigger and flashes it, then cannot
 * hurt again until cooldownInterval seconds pass. Start fixes that interval at 3 regardless of the
 * inspector value.
 */
using UnityEngine;

public class Spike : Entity
{
    public int damage;
    public float cooldownDelta;
    public float cooldownInterval;
    public bool cooldownState;
    // Use this for initialization
    void Start()
    {
        cooldownInterval = 3f;
        // Starting at 0 means a new spike waits 3 seconds before it can deal its first hit.
        cooldownDelta = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The timer stops once it is ready and stays there until the next hit resets it.
        if (cooldownDelta < cooldownInterval)
        {
            cooldownDelta = cooldownDelta + Time.deltaTime;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(cooldownDelta >= cooldownInterval)
        {
            if (coll.gameObject.GetComponent<Entity>() != null)
            {
                coll.gameObject.GetComponent<Entity>().health = coll.gameObject.GetComponent<Entity>().health - damage;
                coll.gameObject.GetComponent<Entity>().Flash();
                cooldownDelta = 0;
            }
        }
    }
}
