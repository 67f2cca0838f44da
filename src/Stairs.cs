using UnityEngine;

/// <summary>
/// Ends the game in a win if the player touches it holding at least three books.
/// </summary>
public class Stairs : Entity
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        // if player Trinity interacts with the stars and has min. 3 books, game will show final screen. otherwise a message is shown.
        if (coll.gameObject == player)
        {
            // Zero time scale pauses gameplay while the win screen shows.
            if (GameObject.Find("Level_Master").GetComponent<Level_Master>().bookAmount >= 3)
            {
                Time.timeScale = 0;
                GameObject.Find("Level_Master").GetComponent<Level_Master>().gameTimer.Stop();
                GameObject.Find("HUD_Master").GetComponent<HUD_Master>().updateWinScreen(true);
            }
            else
            {
                GameObject.Find("HUD_Master").GetComponent<HUD_Master>().showMessage("Collect more books.");
            }

        }
    }
}
