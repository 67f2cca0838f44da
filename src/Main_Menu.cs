/*
 * Runs the title menu and keeps this object alive across scene loads. startGame hides the title,
 * shows the story screen, waits two seconds, then loads mainLevel.
 */
using UnityEngine;
using System.Collections;

public class Main_Menu : MonoBehaviour 
{
	public GameObject titleScreen;
	public GameObject storyScreen;
	public RectTransform storyText;
	public int startY;
	public int endY;
	// Use this for initialization
	void Awake () 
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	
	void Start () 
	{
		
	}

	void Update()
	{
	}
	
	public void changeToScene(string sceneToChangeTo)
	{
		Application.LoadLevel(sceneToChangeTo);
	}

	public void startGame()
	{
		// The coroutine is started by its string name, so renaming storyAnimation would break this
		// call at run time, not at compile time.
		StartCoroutine("storyAnimation");
	}

	IEnumerator storyAnimation()
	{
		titleScreen.SetActive(false);
		storyScreen.SetActive(true);
		yield return new WaitForSeconds(2);
		changeToScene("mainLevel");
	}


}
