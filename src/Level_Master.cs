using UnityEngine;
using System.Diagnostics;

public class Level_Master : MonoBehaviour
{
	//booleans to check whether screen overlay is on
	public bool isOnPause;
	public bool isOnDeath;
    public bool isOnStat;

	//screen overlay textures
	public GameObject pauseOverlay;
	public Sprite deathSprite;

	/// <summary>
	/// Kept as a float so the per-frame decay in calculateScore accumulates; the HUD rounds it for
	/// display.
	/// </summary>
	public float currentScore;
	public float initialScore;

	public Stopwatch gameTimer;

	public HUD_Master HUD_Master_;
    public int bookAmount;

	void Start()
	{
		isOnPause = false;
		isOnDeath = false;
        isOnStat = false;

		pauseOverlay.SetActive(false);

		//Set initial score
		currentScore = initialScore;
		// A Stopwatch is used instead of Time.time, so it has to be stopped and started by hand
		// around pauses.
		gameTimer = new Stopwatch();
		gameTimer.Start();


	}

	void Update()
	{
		//chekc if the game is in pause mode
		checkPause();

        checkStat();

		//start calculating the score
		calculateScore();
	}

	void checkPause()
	{
		if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape))
		{
			//checks if the game is on pause mode or not
			isOnPause = !isOnPause;
			if(isOnPause)
			{
				//stops to game timer
				gameTimer.Stop();
				//sets the game state to pause game and render pause overlay
				Time.timeScale = 0;
				HUD_Master_.updatePauseScreen(true);
			}
			else
			{
				//resumes the game timer
				gameTimer.Start();
				//continue's the state of the game and removes the overlay
				Time.timeScale = 1;
				HUD_Master_.updatePauseScreen(false);
			}
		}
	}

    void checkStat()
    {
        // The stat screen toggles independently of pause and does not change timeScale.
        if (Input.GetKeyDown(KeyCode.C))
        {
            isOnStat = !isOnStat;
            if (isOnStat)
            {
                HUD_Master_.updateStatScreen(true);
            }
            else
            {
                HUD_Master_.updateStatScreen(false);
            }
        }
    }

	public void togglePause()
	{
		//checks if the game is on pause mode or not
		isOnPause = !isOnPause;
		if(isOnPause)
		{
			//stops to game timer
			gameTimer.Stop();
			//sets the game state to pause game and render pause overlay
			Time.timeScale = 0;
			HUD_Master_.updatePauseScreen(true);
		}
		else
		{
			//resumes the game timer
			gameTimer.Start();
			//continue's the state of the game and removes the overlay
			Time.timeScale = 1;
			HUD_Master_.updatePauseScreen(false);
		}
	}

    /// <summary>
    /// Stat and pause screens swap, so this assumes the game is already paused when called.
    /// </summary>
    public void toggleStat()
    {
        isOnStat = !isOnStat;
        if (isOnStat)
        {
            HUD_Master_.updateStatScreen(true);
            HUD_Master_.updatePauseScreen(false);
        }
        else
        {
            HUD_Master_.updateStatScreen(false);
            HUD_Master_.updatePauseScreen(true);
        }
    }

	void calculateScore()
	{
		//if the player is still alive caclulate score
		if(!isOnDeath)
		{
			//calulate score by counting down, 1 minute = decrease by 90
			currentScore -= Time.deltaTime * 1.5f;
		}
	}


	public void playAgain()
	{
		// timeScale survives a scene load, so it is reset here in case the game was left paused.
		Time.timeScale = 1;
		Application.LoadLevel("mainLevel");
	}

	public void exitGame()
	{
		Application.Quit();
	}
}
