/*
 * Shared enemy base. Each frame it refreshes position and death through Entity, and adds
 * worthScore to the Level_Master score while health is zero or below. updateAIState sorts the
 * distance to the player into Idle, Moving or Attacking, which subclasses then act on.
 */
using UnityEngine;

public class Enemy : Entity{

    public float deltaDistance;
    public GameObject target;

    public float minDistance;
    public float maxDistance;
    public string AIState;

    public int damage;
    public float worthScore;

    public Vector2 currentPosTarget;

// Use this for initialization
void Start () {
	
	}

    public void Update()
    {
        base.Update();
        Death();
    }

    private void Death()
    {
        base.Death();
        if (health <= 0)
            GameObject.Find("Level_Master").GetComponent<Level_Master>().currentScore = GameObject.Find("Level_Master").GetComponent<Level_Master>().currentScore + worthScore;
    }

    public void updateAIState()
    {
        currentPosTarget = player_.transform.position;
        deltaDistance = Vector2.Distance(currentPos, currentPosTarget);
        // With minDistance 2, any distance above 2 and up to 2.1 matches no branch, so the
        // previous state is kept there.
        if (deltaDistance >= maxDistance)
        {
            AIState = "Idle";
        }
        else if (deltaDistance > minDistance+0.1f)
        {
            AIState = "Moving";
        }
        else if (deltaDistance <= minDistance)
        {
            AIState = "Attacking";
        }
    }
}
