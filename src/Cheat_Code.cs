/*
 * Watches keystrokes for a fixed five-key sequence. Once it is typed in order, it boosts the
 * tagged player's health, damage, fire rate and speed, adds 100000 to the level score, tints the
 * player red, spawns klaas at the player and shows a HUD message. Progress is kept in index, which
 * rises on a matching key-down and resets on any other key.
 */
using UnityEngine;

public class Cheat_Code : MonoBehaviour {
    private string[] cheatCode;
    private int index;
    public GameObject klaas;

    // Use this for initialization
    void Start () {
        cheatCode = new string[] {"k","o","o","t","e"};
        index = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.anyKeyDown)
        {
            // Only the expected key counts. A wrong key resets index to 0 and is not itself taken
            // as a new first key, so after typing k, o, x the sequence must begin again from k.
            if (Input.GetKeyDown(cheatCode[index]))
            {
                index++;
            }
            else
            {
                index = 0;
            }
        }
        if (index == cheatCode.Length)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxHealth = 1000;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().health = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxHealth;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().playerDamage = 20;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().projectileSpeed = 800;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().projectileDeltaTime = 0;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().projectileInterval = 0.1f;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxSpeed = 10;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().speed = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().maxSpeed;
            GameObject.FindGameObjectWithTag("Level_Master").GetComponent<Level_Master>().currentScore = GameObject.FindGameObjectWithTag("Level_Master").GetComponent<Level_Master>().currentScore + 100000;
            GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().color = Color.red;
            Instantiate(klaas, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
            GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage(":)");
            // Resetting to 0 means the boost runs once per completed sequence instead of every
            // frame, and the code can be typed again.
            index = 0;
        }
    }
}
