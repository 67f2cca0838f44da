/*
 * Slows the player inside a web trigger. Entering while isSlowed is false multiplies speed by
 * slowPercentage, so 0.5 halves a speed of 8 to 4. Leaving sets speed back to the Player's
 * maxSpeed.
 */
using UnityEngine;

public class Web : MonoBehaviour
{

    public float slowPercentage;
    public float originalSpeed;
    public float slowedSpeed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player" && coll.gameObject.GetComponent<Entity>().isSlowed == false)
        {
            coll.gameObject.GetComponent<Entity>().speed = coll.gameObject.GetComponent<Entity>().speed * slowPercentage;
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            coll.gameObject.GetComponent<Entity>().speed = coll.gameObject.GetComponent<Player>().maxSpeed;
        }
    }
}
