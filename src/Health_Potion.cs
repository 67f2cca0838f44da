/*
 * A pickup that, on trigger contact, adds healthHeal to the player's health, shows a message and
 * plays the potion sound, then caps health at the Player's maxHealth.
 */
using UnityEngine;

public class Health_Potion : Item_ 
{
	public int healthHeal;
	
	// Use this for initialization
	void Start () 
	{
		base.Start();
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject == player.gameObject)
		{ 
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				itemEffect(healthHeal);
				Destroy(this.gameObject);
			}
		}
	}
	
	void itemEffect(int healthHeal_)
	{
		player.health += healthHeal_;
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Health Heal +" + healthHeal.ToString());
		Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpHealthPotion);
		// The cap is applied after adding, so health 90 plus a heal of 25 with a max of 100 ends
		// at 100.
		if(player.health >= player.GetComponent<Player>().maxHealth)
		{
			player.health = player.GetComponent<Player>().maxHealth;
		}
	}
}
