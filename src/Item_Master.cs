using UnityEngine;
using System.Collections.Generic;

public class Item_Master : MonoBehaviour 
{
	//list of prefabs of items
	public List<GameObject> itemList = new List<GameObject>();

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// itemID is the list index, so it must be within 0..itemList.Count-1 and the list order must
	/// match the IDs used by callers.
	/// </summary>
	public void spawnItem(int itemID, Vector3 location)
	{
		//spawn item prefab in itemList with its ID as index a location where the monster dies
		Instantiate(itemList[itemID], location, Quaternion.identity);
	}
}
