/*
 * A pickup that, on trigger contact, raises the Player's maxSpeed by speedUp, sets the current
 * speed to the new maximum, plays the boost sound, shows a message and destroys itself.
 */
using UnityEngine;

public class Speed_Boost : Item_ {

	public int speedUp;
		
	// Use this for initialization
	void Start () 
	{
		base.Start();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject == player.gameObject)
		{ 
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				itemEffect();
				Destroy(this.gameObject);
			}
		}
	}

	void itemEffect()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxSpeed += speedUp;
		// Speed is set to the raised max, not increased by speedUp: with speed 3, max 5 and
		// speedUp 2, speed becomes 7.
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().speed = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxSpeed;
		Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpBoost);
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Speed UP");
	}
}
