/*
 * A pickup that, on trigger contact with the player, raises the Player's maxHealth by healthUp,
 * plays the boost sound, shows a HUD message and destroys itself. Current health is left
 * unchanged.
 */
using UnityEngine;

public class Health_Boost : Item_ {

	public int healthUp;
		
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
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxHealth += healthUp;
		Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpBoost);
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Maxhealth +" + healthUp.ToString());
	}
}
