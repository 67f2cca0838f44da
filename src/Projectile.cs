using UnityEngine;

/// <summary>
/// Deals damage to any Entity it hits, then removes itself on any collision.
/// </summary>
public class Projectile : MonoBehaviour {
    public int damage;
    public GameObject target;
    public GameObject owner;
    public Sound_Master Sound_Master_;

	// Use this for initialization
	void Start () {
        Sound_Master_ = GameObject.Find("Sound_Master").GetComponent<Sound_Master>();
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    // When Projectile has collision with enemy it hits the sript of the enemy and damages him respective to the damage parameter on Projectile
    void OnCollisionEnter2D(Collision2D coll)
    {
        // The owner is never checked, so a shot that touches its shooter damages it too.
        if (coll.gameObject.GetComponent<Entity>() != null)
        {
            coll.gameObject.GetComponent<Entity>().Flash();
            coll.gameObject.GetComponent<Entity>().health = coll.gameObject.GetComponent<Entity>().health - damage;
            Sound_Master_.audioSource.PlayOneShot(Sound_Master_.bulletImpact);
        }
        // Destroy when colliding
        Destroy(this.gameObject);
    }
}
