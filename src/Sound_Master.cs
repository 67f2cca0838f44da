/*
 * Holds the game's sound clips and the AudioSource that item scripts play them through with
 * PlayOneShot.
 */
using UnityEngine;

public class Sound_Master : MonoBehaviour 
{
	public AudioSource audioSource;
	public AudioClip bulletShoot;
	public AudioClip bulletShootTower;
	public AudioClip bulletImpact;
	public AudioClip doorEnter;
	public AudioClip walking;
	public AudioClip breakContainer;
	public AudioClip pickUpCoin;
	public AudioClip pickUpBoost;
	public AudioClip pickUpHealthPotion;

	// Use this for initialization
	void Start () 
	{
		// This overwrites any inspector value with the AudioSource on the same object.
		audioSource = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
