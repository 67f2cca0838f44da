/*
 * Player controller that each frame checks for death, then moves with WASD and fires with the
 * arrow keys. On death it flags the Level_Master, stops its game timer, shows the HUD death screen
 * and sets timeScale to 0. Movement builds a velocity from held keys, moves the Rigidbody2D by it
 * and clears it. Shooting uses the projectile timing fields from Entity, which other scripts also
 * change.
 */
using UnityEngine;

public class Player : Entity{

	Rigidbody2D rb2d;
    Animator animator;

    public GameObject projectilePrefab;
    public int maxHealth;

    public int playerDamage;
    /// <summary>
    /// speed is set to this value at start and again when the player leaves a web.
    /// </summary>
    public int maxSpeed;
    private float projectileOffset = 2f;

    // Use this for initialization
    void Start () {
        base.Start();
        rb2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        speed = maxSpeed;
	}

    // Update is called once per frame
    void Update()
    {
        // Death runs before Movement and Shooting, so a timeScale of 0 set here already blocks
        // firing in the same frame.
        Death();
        base.Update();

        Movement();
        Shooting();
    }

    void FixedUpdate()
    {
    }

    void Death()
    {
        if (health <= 0)
        {
            GameObject.Find("Level_Master").GetComponent<Level_Master>().isOnDeath = true;
            GameObject.Find("Level_Master").GetComponent<Level_Master>().gameTimer.Stop();
            GameObject.Find("HUD_Master").GetComponent<HUD_Master>().updateDeathScreen(true);
            // A zero timeScale makes Time.deltaTime zero, so movement and the reload timer stop as
            // well.
            Time.timeScale = 0;
        }
        base.Update();
    }

    // Velocity is influenced by the count of the pressed up,down,left,right keys
    private void Movement()
    {
        if (Input.GetKey(KeyCode.W))
        {
            // W assigns rather than adds, while the later keys add. W plus D gives (speed, speed),
            // about 1.41 times speed along the diagonal, and W plus S cancels to zero.
            velocity = Vector2.up * speed;
            animator.SetInteger("Direction", 1);
        }
        if (Input.GetKey(KeyCode.S))
        {
            velocity = velocity + Vector2.down * speed;
            animator.SetInteger("Direction", 3);
        }
        if (Input.GetKey(KeyCode.A))
        {
            velocity = velocity +  Vector2.left * speed;
            animator.SetInteger("Direction", 4);
        }
        if (Input.GetKey(KeyCode.D))
        {
            velocity = velocity + Vector2.right * speed;
            animator.SetInteger("Direction", 2);
        }
        // Releasing any of the four keys sets direction 0, even while another key is held, until
        // the next frame sets it again from that held key.
        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.D))
        {
            animator.SetInteger("Direction", 0);
        }
        // move by the velocity and reset it
        rb2d.MovePosition(rb2d.position + velocity * Time.deltaTime);
        // Clearing velocity means movement depends only on the keys held in this frame.
        velocity.Set(0, 0);
    }

    // shoot projectile when pressing the arrow keys
    void Shooting()
    {
        // One reload covers all four arrows; several held at once fire together in the same frame.
        // Nothing fires while time stands still: paused, dead or won.
        if (projectileDeltaTime >= projectileInterval && Time.timeScale > 0)
        {
            if (Input.GetKey(KeyCode.UpArrow))
            {
                Sound_Master_.audioSource.PlayOneShot(Sound_Master_.bulletShoot);
                // With projectileOffset 2 and a collider 1 unit tall, the shot spawns 2 units
                // above currentPos.
                GameObject spawn = Instantiate(projectilePrefab, currentPos + new Vector2(0, GetComponent<BoxCollider2D>().bounds.size.y * projectileOffset), transform.rotation);
                spawn.GetComponent<Rigidbody2D>().AddForce(Vector2.up * projectileSpeed);
                spawn.GetComponent<Projectile>().damage = playerDamage;
                spawn.GetComponent<Projectile>().owner = this.gameObject;
                projectileDeltaTime = 0;
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                Sound_Master_.audioSource.PlayOneShot(Sound_Master_.bulletShoot);
                GameObject spawn = Instantiate(projectilePrefab, currentPos - new Vector2(0, GetComponent<BoxCollider2D>().bounds.size.y * projectileOffset), transform.rotation);
                spawn.GetComponent<Rigidbody2D>().AddForce(Vector2.down * projectileSpeed);
                spawn.GetComponent<Projectile>().damage = playerDamage;
                spawn.GetComponent<Projectile>().owner = this.gameObject;
                projectileDeltaTime = 0;

            }
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                Sound_Master_.audioSource.PlayOneShot(Sound_Master_.bulletShoot);
                // Horizontal shots are offset by the collider's width instead of its height.
                GameObject spawn = Instantiate(projectilePrefab, currentPos - new Vector2(GetComponent<BoxCollider2D>().bounds.size.x, 0) * projectileOffset, transform.rotation);
                spawn.GetComponent<Rigidbody2D>().AddForce(Vector2.left * projectileSpeed);
                spawn.GetComponent<Projectile>().damage = playerDamage;
                spawn.GetComponent<Projectile>().owner = this.gameObject;
                projectileDeltaTime = 0;

            }
            if (Input.GetKey(KeyCode.RightArrow))
            {
                Sound_Master_.audioSource.PlayOneShot(Sound_Master_.bulletShoot);
                GameObject spawn = Instantiate(projectilePrefab, currentPos + new Vector2(GetComponent<BoxCollider2D>().bounds.size.x, 0) * projectileOffset, transform.rotation);
                spawn.GetComponent<Rigidbody2D>().AddForce(Vector2.right*projectileSpeed);
                spawn.GetComponent<Projectile>().damage = playerDamage;
                spawn.GetComponent<Projectile>().owner = this.gameObject;
                projectileDeltaTime = 0;
            }
        }
        else
        {
            // The timer only grows while not ready. With projectileInterval 0.5, the next shot
            // comes about 0.5 seconds after the last. If the timer is ready but no arrow is held,
            // it simply stays ready.
            projectileDeltaTime = projectileDeltaTime + Time.deltaTime;
        }
    }
}
