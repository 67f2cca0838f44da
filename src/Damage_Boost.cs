using UnityEngine;

public class Damage_Boost : Item_ {

	public int damageUp;
	public float speedUp;
		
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
		//get player projectile interval and decrease it by speedUp amount
		GameObject.FindGameObjectWithTag("Player").GetComponent<Entity>().projectileInterval -= speedUp;
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().playerDamage += damageUp;
		// Resetting the shot timer makes the new interval count from this pickup.
		GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().projectileDeltaTime = 0;
		Sound_Master_.audioSource.PlayOneShot(Sound_Master_.pickUpBoost);
		GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Damage UP");
	}
}
