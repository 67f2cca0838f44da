/*
 * Redraws the health bar, health text, timer and score every frame from the Player and
 * Level_Master. Other scripts call its public methods to show the pause, death, win and stat
 * overlays, light book icons and flash short messages. updateTime stores the elapsed TimeSpan in
 * ts each frame, and the death and win screens reuse that ts instead of reading the stopwatch
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class HUD_Master : MonoBehaviour
{
	public Text timeOverlay; //render time overlay
	public Text scoreOverlay; //render score overlay
	public Image healthBar; //render healthbar
	public Text healthText; //render healthtext
	public GameObject pauseOverlay; //render pause texture
	public GameObject deathOverlay; //render death texture
	public GameObject winOverlay;
	public GameObject statOverlay;
	public Text deathText; //death overlay display text
	public Text winText;
	public Text statText;
	public Text message; //message display
	public Image[] Books;

	private Player player_;
	
	public Level_Master Level_Master_;

	public float currentFillAmount;
	TimeSpan ts;

	// Use this for initialization
	void Start ()
	{
		// An object tagged Player must exist at Start, because updateHealth and updateStatScreen
		// read this reference.
		player_ = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		updateHealth();
		updateTime();
		updateScore();

	}

	void updateHealth()
	{
		// The float cast keeps the division fractional: health 30 of maxHealth 120 gives 0.25, not
		// 0.
		currentFillAmount = (float)player_.health / player_.maxHealth;
		healthBar.GetComponent<Image>().fillAmount = currentFillAmount;
		// Negative health is shown as "0" in the text, but the bar is still given the raw ratio.
		if(player_.health < 0)
		{
			healthText.text = "0";
		}
		else
		{
			healthText.text = player_.health.ToString();
		}
	}

	void updateTime()
	{
		ts = Level_Master_.gameTimer.Elapsed;

		// Milliseconds / 10 gives hundredths, so 2 min 5.437 s shows as 02:05.43. ts.Minutes is
		// only the minutes part, so it resets to 00 after an hour.
		timeOverlay.text = "TIME:  " + String.Format("{0:00}:{1:00}.{2:00}", ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
	}

	void updateScore()
	{
		scoreOverlay.text = "SCORE:  " + Level_Master_.currentScore.ToString("0");
	}

	public void updatePauseScreen(bool state)
	{
		if(state)
		{
			pauseOverlay.SetActive(true);
		}
		else
		{
			pauseOverlay.SetActive(false);
		}
	}

	public void updateDeathScreen(bool state)
	{
		if(state)
		{
			deathOverlay.SetActive(true);
			// A false state leaves the overlays as they are; only true shows the screen and hides
			// the live score and timer.
			deathText.text = "YOUR SCORE: " + Level_Master_.currentScore.ToString("0") + System.Environment.NewLine + "YOUR TIME    : " + String.Format("{0:00}:{1:00}.{2:00}", ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
			scoreOverlay.gameObject.SetActive(false);
			timeOverlay.gameObject.SetActive(false);
		}
	}
	public void updateWinScreen(bool state)
	{
		if(state)
		{
			winOverlay.SetActive(true);
			winText.text = "YOUR SCORE: " + Level_Master_.currentScore.ToString("0") + System.Environment.NewLine + "YOUR TIME    : " + String.Format("{0:00}:{1:00}.{2:00}", ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
			scoreOverlay.gameObject.SetActive(false);
			timeOverlay.gameObject.SetActive(false);
		}
	}

	public void updateBooks()
	{
		// bookAmount is a 1-based count, so the third book lights Books[2]. It must be incremented
		// before this call and must not exceed Books.Length.
		Books[GameObject.Find("Level_Master").GetComponent<Level_Master>().bookAmount-1].gameObject.SetActive(true);
	}

	public void showMessage(string messageText)
	{
		StartCoroutine(showMessage_(messageText));
	}

	IEnumerator showMessage_(string messageText_)
	{
		message.text = messageText_;
		message.gameObject.SetActive(true);
		// WaitForSeconds runs on scaled time, so a message shown while paused (timeScale 0) stays
		// up until the game resumes.
		yield return new WaitForSeconds(1.5f);
		message.gameObject.SetActive(false);
	}


	public void updateStatScreen(bool state)
	{
		if(state)
		{
			statOverlay.SetActive(true);
			// The values are read once when the screen opens and are not refreshed while it stays
			// open.
			statText.text = "SPEED: " + player_.speed.ToString() + System.Environment.NewLine + "PROJECTILE DAMAGE: " + player_.playerDamage.ToString() + System.Environment.NewLine 
				+ "PROJECTILE INTERVAL: " + player_.projectileInterval.ToString() + System.Environment.NewLine + "MAX HEALTH: " + player_.maxHealth.ToString();
		}	
		else
		{
			statOverlay.SetActive(false);
		}
	}
}
