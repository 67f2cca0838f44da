/*
 * Stationary enemy that recomputes its AI state each frame while a Player-tagged object exists. In
 * the Attacking state it fires a projectile straight at the player every attackInterval seconds.
 * Moving and Idle do nothing.
 */
using UnityEngine;

public class Guard_0 : Enemy
{
    public GameObject projectilePrefab;
    private float projectileOffset = 2f;
    public float attackDeltaTime;
    public float attackInterval;
    public float attackSpeed;
    public Collider2D thisCollider;
    // Use this for initialization
    void Start()
    {
        base.Start();
        // The first shot comes after half an interval of attacking, for example 1 second when
        // attackInterval is 2.
        attackDeltaTime = .5f * attackInterval;
        thisCollider = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            updateAIState();
            useAIState();
        }
    }
    public void useAIState()
    {
        switch (AIState)
        {
            case ("Moving"):
                Move(); break;
            case ("Idle"):
                Idle(); break;
            case ("Attacking"):
                Attack(); break;
            default:
                break;
        }
    }

    private void Attack()
    {
        if (attackDeltaTime >= attackInterval)
        {
            GameObject spawn = Instantiate(projectilePrefab, currentPos, transform.rotation);
            // The projectile ignores the guard's own collider so it does not hit its shooter at
            // spawn, and carries the guard's damage and owner.
            Physics2D.IgnoreCollision(spawn.GetComponent<Collider2D>(), thisCollider, true);
            spawn.GetComponent<Projectile>().owner = this.gameObject;
            spawn.GetComponent<Projectile>().damage = damage;
            // Normalizing keeps the force at projectileSpeed whatever the distance.
            Vector2 norm = (player_.transform.position - transform.position).normalized;
            spawn.GetComponent<Rigidbody2D>().AddForce(norm*projectileSpeed);
            attackDeltaTime = 0;
        }
        else
        {
            attackDeltaTime = attackDeltaTime + Time.deltaTime;
        }
    }
    private void Move()
    {
        
    }
    private void Idle()
    {
        
    }
}
