/*
 * Enemy that chases the player and lunges at it. Each frame it recomputes its AI state. In Moving
 * it steps toward the player on each axis. In Attacking, once attackInterval has passed and no
 * lunge is running, it dashes toward the player's position and back to where the lunge began.
 * Touching the player flashes it and subtracts damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Slime_0 : Enemy
{
    Rigidbody2D rb2d;

    public float attackDeltaTime;
    public float attackInterval;
    public float attackSpeed;
    // Use this for initialization
    void Start()
    {
        base.Start();
        rb2d = GetComponent<Rigidbody2D>();
    }

    public void Update()
    {
        base.Update();
        // AI is skipped when no Player-tagged object exists, since updateAIState reads the
        // player's position.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            updateAIState();
            useAIState();
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // Damage applies once per collision start and has no cooldown of its own.
        if(coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<Entity>().Flash();
            coll.gameObject.GetComponent<Entity>().health = coll.gameObject.GetComponent<Entity>().health - damage;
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

    private void Move()
    {
        // Each axis adds a full speed step, so chasing diagonally is about 1.41 times faster than
        // chasing straight. An axis where the positions are equal adds nothing.
        if (currentPosTarget.y > currentPos.y)
        {
            velocity = Vector2.up * speed;
        }
        if (currentPosTarget.y < currentPos.y)
        {
            velocity = velocity + Vector2.down * speed;
        }
        if (currentPosTarget.x > currentPos.x)
        {
            velocity = velocity + Vector2.right * speed;
        }
        if (currentPosTarget.x < currentPos.x)
        {
            velocity = velocity + Vector2.left * speed;
        }
        rb2d.MovePosition(rb2d.position + velocity * Time.deltaTime);
        velocity.Set(0, 0);
    }

    private void Idle()
    {

    }

    // behaviour for atttacking state
    private void Attack()
    {
        // The timer is reset when a lunge starts; the next one waits until this one has ended.
        if (attackDeltaTime >= attackInterval && !isLunging)
        {
            StartCoroutine("moveAttack");
        }
        else
        {
            attackDeltaTime = attackDeltaTime + Time.deltaTime;
        }
    }

    // attack pattern, ending at standing still at beginnning of the attack
    IEnumerator moveAttack()
    {
        attackDeltaTime = 0;
        isLunging = true;
        // Both ends are captured once, so the slime lunges to where the player stood when the
        // lunge began and returns to its own starting point, even if either has moved since.
        tempCurrentPos = currentPos;
        tempCurrentPosTarget = currentPosTarget;
        yield return StartCoroutine("moveAttackForward");
        yield return StartCoroutine("moveAttackBackward");
        isLunging = false;
    }

    IEnumerator moveAttackForward()
    {
        // Stops within 1 unit, or once the time to cover the distance is up, e.g. when blocked.
        float timeLeft = Vector2.Distance(currentPos, tempCurrentPosTarget) / attackSpeed;
        while (Vector2.Distance(currentPos, tempCurrentPosTarget) >= 1 && timeLeft > 0)
        {
            // currentPos is refreshed by Entity.Update each frame, so each step covers at most
            // Time.deltaTime times attackSpeed. A distance of 8 at attackSpeed 16 gives a budget
            // of half a second.
            rb2d.MovePosition(Vector2.MoveTowards(currentPos, tempCurrentPosTarget, Time.deltaTime * attackSpeed));
            timeLeft = timeLeft - Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator moveAttackBackward()
    {
        // The return trip uses the same stopping rules: within 1 unit of the start point, or when
        // its distance-based time runs out.
        float timeLeft = Vector2.Distance(currentPos, tempCurrentPos) / attackSpeed;
        while (Vector2.Distance(currentPos, tempCurrentPos) >= 1 && timeLeft > 0)
        {
            rb2d.MovePosition(Vector2.MoveTowards(currentPos, tempCurrentPos, Time.deltaTime * attackSpeed));
            timeLeft = timeLeft - Time.deltaTime;
            yield return null;
        }
    }

    Vector2 tempCurrentPos;
    Vector2 tempCurrentPosTarget;
    bool isLunging;
}
