/*
 * Common base for objects with health. Start looks up the death sprite, the player and the
 * Sound_Master. Update copies the transform into currentPos and then runs Death, which destroys
 * the object once health is zero or below. Subclasses reuse its red flash, smooth movement,
 * projectile spawning and direction helpers, and share its speed and projectile timing fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Entity : MonoBehaviour {

	public float deltaSpeed;
    public float speed;
    public int health;
    public string name;
    public Vector3 spawnPoint;
    public bool alive = true;
    public bool isMoving;
    public Vector2 velocity;
    public Sound_Master Sound_Master_;

    public float projectileInterval;
    public float projectileDeltaTime;
    public float projectileSpeed;

    public Vector2 currentPos;
    public Sprite deathSprite;
    public GameObject player_;
    public bool isSlowed;

    // Use this for initialization
    public void Start () {
        deathSprite = GameObject.FindGameObjectWithTag("Level_Master").GetComponent<Level_Master>().deathSprite;
        player_ = GameObject.FindGameObjectWithTag("Player");
        Sound_Master_ = GameObject.Find("Sound_Master").GetComponent<Sound_Master>();
    }

    public virtual void Update()
    {
        // Subclasses call this before their own logic, so currentPos is current when they use it
        // for AI distances or spawn points in the same frame.
        currentPos.Set(this.transform.position.x, this.transform.position.y);

        Death();
    }

    public void Death()
    {
            if (health <= 0)
            {
                StartCoroutine("deathSequence");
                Destroy(gameObject);
                alive = false;
            }
    }

    public IEnumerator deathSequence()
    {
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = deathSprite;
            Debug.Log("Dsprt.");
            yield return new WaitForSeconds(1);
            Debug.Log("Death.");
        }
    }

    public void Flash()
    {
        StartCoroutine("FlashIE");
    }

    // moveTowards but with smoothly. can cause problems
    public void moveSmoothly(Rigidbody2D main,Vector2 currentPos, Vector2 targetPos, ref Vector2 curVel, float takenTime)
    {
        // SmoothDamp updates curVel through the ref, so the caller must keep the same velocity
        // variable across frames for the motion to ease.
        Vector2 newPos = Vector2.SmoothDamp(currentPos, targetPos, ref curVel, takenTime);
        main.MovePosition(newPos);
    }

    // Coroutine to make a red flash shortly
    public IEnumerator FlashIE()
    {
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            // Red for 0.3 seconds, then set to white rather than back to any earlier tint.
            gameObject.GetComponent<SpriteRenderer>().color = Color.red;
            yield return new WaitForSeconds(0.3f);
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        }
    }

    // Give a specific GameObject from prefab directional force.
    public GameObject Shoot(GameObject prefab, Vector2 position, Vector2 force)
    {
        // The spawn's z is fixed at -5. The force is applied once, at spawn, in the default Force
        // mode, so the resulting speed depends on the body's mass.
        GameObject spawn = Instantiate(prefab, new Vector3(position.x, position.y, -5), Quaternion.identity);
        spawn.GetComponent<Rigidbody2D>().AddForce(force);
        return spawn;
    }

    public static Vector2 GetVector2Direction(string dir)
    {
        switch (dir)
        {
            case "north":
                return Vector2.up;
            case "south":
                return Vector2.down;
            case "west":
                return Vector2.left;
            case "east":
                return Vector2.right;
        }
        // Any unrecognized direction, including null, falls back to up.
        return Vector2.up;
    }
}
