using UnityEngine;

public class Item_ : Entity {

	public int itemID;
	public string itemName;
	public string itemDescription;

	public Entity player;
		
	// Use this for initialization
	public void Start () 
	{
		base.Start();
		// Looked up once here; every derived item compares triggers against this reference.
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Entity>();

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
