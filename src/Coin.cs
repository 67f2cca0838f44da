/*
 * A pickup that, when the cached player's collider enters its trigger, adds scoreAdd to
 * Level_Master's currentScore, shows "Score +n" on the HUD, plays the coin sound and destroys
 * itself.
 */
using UnityEngine;

public class Coin : Item_ {

	public int scoreAdd;
		
	// Use this for initialization
	void Start () 
	{
		base.Start();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void OnTriggerEnter2D(Collider2D coll)
	{
		// Only the player entity cached by Item_.Start counts as a hit; any other collider is
		// ignored.
		if(coll.gameObject == player.gameObject)
		{ 
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				itemEffect();
				Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpCoin);
				Destroy(this.gameObject);
			}
		}
	}

	void itemEffect()
	{
		GameObject.Find("Level_Master").GetComponent<Level_Master>().currentScore += scoreAdd;
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Score +" + scoreAdd.ToString());
	}
}
