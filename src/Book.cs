using UnityEngine;

public class Book : Item_ {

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
		// player is set in Item_.Start, so a trigger before Start runs would find it null.
		if(coll.gameObject == player.gameObject)
		{ 
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				itemEffect();
				Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpBoost);
				Destroy(this.gameObject);
			}
		}
	}

	void itemEffect()
	{
		//get the script storing the level_masters varaibles
		//allows us to store the game state variable's easily
		GameObject.Find("Level_Master").GetComponent<Level_Master>().bookAmount ++;
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().updateBooks();
		Destroy(this.gameObject);
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Obtained Book");
	}
}
