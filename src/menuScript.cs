/*
 * Drives the menu, pause and cutscene flow by sliding and fading GUI objects with iTween, playing
 * chip and card sounds on this object's AudioSource, and writing the current phase as a string
 * into the GameState component on the same object. The menu steps turn off the player's
 * spadeScript, and EnableSpade turns it back on after a short delay. The IEnumerator methods only
 * run when started with StartCoroutine. Pausing sets Time.timeScale to 0 at the end of PauseGame,
 * and ReturnToGame sets it back to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class menuScript : MonoBehaviour
{
	public GameObject mainMenuGUI;
	public GameObject chip1GUI;
	public GameObject chip2GUI;
	public GameObject chip3GUI;
	public GameObject instructionsBottomGUI;
	public GameObject buttonsGUI;
	public GameObject topGUI;
	public GameObject easyGUI;
	public GameObject mediumGUI;
	public GameObject hardGUI;
	public GameObject difficultyBottomGUI;
	
	GameObject spade;
	GameObject menu;
	
	public GameObject titleScreen;
	public GameObject pressButton;
	
	public GameObject pauseCard;
	public GameObject greenChip;
	public GameObject blueChip;
	public GameObject redChip;
	public GameObject purpleChip;
	
	public AudioClip chips;
	public AudioClip cards;
	
	GameObject pauseMenu;
	
	public MovieTexture movTexture;
	public MovieTexture movCutscene;
	public GameObject moviePlane;
	
	public GameObject gameOver;
	public GameObject timeOver;
	public GameObject skip;
	
    public void Awake()
    {
		// GameObject.Find returns only active objects, so these must be active when the scene
		// loads; the results replace anything assigned to moviePlane, gameOver, timeOver and skip
		// in the Inspector.
		moviePlane = GameObject.Find("MoviePlane");
		spade = GameObject.Find("First Person Controller");
		menu = GameObject.Find("menuControl");
		pauseMenu = GameObject.Find("pauseMenu");
		gameOver = GameObject.Find("gameOver");
		timeOver = GameObject.Find("timeOver");
		skip = GameObject.Find("skip");
	}
	
	/// <summary>
	/// The half-second wait runs on scaled time, so it will not finish while Time.timeScale is 0.
	/// </summary>
	public IEnumerator EnableSpade()
	{
		yield return new WaitForSeconds(0.5f);
		spade.GetComponent<spadeScript>().enabled = true;
	}
	
	// Keeps the player still under the menus.
	public void DisableSpade()
	{
		spade.GetComponent<spadeScript>().enabled = false;
	}
	
	public void Gameplay()
	{
		GetComponent<GameState>().gameState = "Gameplay";
	}
	
	public void Start () 
	{
		DisableSpade();
		GetComponent<GameState>().gameState = "Title Screen";
	}

	public IEnumerator MainMenu () 
	{
		DisableSpade();
		GetComponent<GameState>().gameState = "Main Menu";
		
		iTween.FadeTo(titleScreen, 0, 0.75f);
		iTween.FadeTo(pressButton, 0, 0.75f);
		
		// Half a second lets most of the 0.75-second title fade play out before the side menu
		// slides in.
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(mainMenuGUI, new Vector3(0.15f, 0.5f, 0f), 1);
		
		// Durations of 1.5, 1.7 and 1.9 seconds stagger the three chips so they land one after
		// another.
		iTween.MoveTo(chip1GUI, new Vector3(0.035f, 0.5f, 0.5f), 1.5f);
		
		iTween.MoveTo(chip2GUI, new Vector3(0.035f, 0.38f, 0.5f), 1.7f);
		
		iTween.MoveTo(chip3GUI, new Vector3(0.035f, 0.255f, 0.5f), 1.9f);
		
		chip1GUI.SetActive(true);
		chip2GUI.SetActive(true);
		chip3GUI.SetActive(true);
		
		// Setting clip and calling Play restarts the single AudioSource, cutting off any sound
		// still playing on it.
		audio.clip = chips;
		audio.Play();
		
	}
	
	/// <summary>
	/// Moves the side menu and chips to the negative of the x values MainMenu gives them, then
	/// after half a second hands over to ShowBottomGUI.
	/// </summary>
	public IEnumerator HideSideGUIStuff () 
	{
		DisableSpade();
		iTween.MoveTo(mainMenuGUI, new Vector3(-0.15f, 0.5f, 0f), 1);
		
		iTween.MoveTo(chip1GUI, new Vector3(-0.035f, 0.5f, 0.5f), 1);

		iTween.MoveTo(chip2GUI, new Vector3(-0.035f, 0.38f, 0.5f), 1);
		
		iTween.MoveTo(chip3GUI, new Vector3(-0.035f, 0.255f, 0.5f), 1);
		
		audio.clip = chips;
		audio.Play();
		
		yield return new WaitForSeconds(0.5f);
		
		ShowBottomGUI();
		
	}
	
	public void ShowBottomGUI () 
	{
		DisableSpade();
		GetComponent<GameState>().gameState = "Instructions";
		
		iTween.MoveTo(instructionsBottomGUI, new Vector3(0.5f, 0.11f, 0f), 1);
		
		iTween.MoveTo(topGUI, new Vector3(0.5f, 0.91f, 0f), 1);
		
		iTween.MoveTo(buttonsGUI, new Vector3(0.5f, 0.53f, 0f), 2);
		
		audio.clip = cards;
		audio.Play();
	}
	
	/// <summary>
	/// Moves both the instructions panels and the difficulty panels away, since either may be
	/// showing, then after half a second returns the main menu and chips to MainMenu's positions.
	/// </summary>
	public IEnumerator BackToMenu () 
	{
		DisableSpade();
		GetComponent<GameState>().gameState = "Main Menu";
		iTween.MoveTo(instructionsBottomGUI, new Vector3(0.5f, -0.11f, 0f), 1);
		
		iTween.MoveTo(topGUI, new Vector3(0.5f, 1.1f, 0f), 1);
		
		iTween.MoveTo(buttonsGUI, new Vector3(-0.5f, 0.53f, 0f), 1.5f);
		
		
		iTween.MoveTo(difficultyBottomGUI, new Vector3(0.5f, -0.11f, 0f), 1);
		
		
		iTween.MoveTo(topGUI, new Vector3(0.5f, 1.1f, 0), 1);
		
		iTween.MoveTo(easyGUI, new Vector3(-0.36f, 0.45f, 0.3f), 1);
		
		iTween.MoveTo(mediumGUI, new Vector3(-0.5f, 0.49f, 0.5f), 1.5f);
		
		iTween.MoveTo(hardGUI, new Vector3(-0.61f, 0.45f, 0.7f), 2);
		
		audio.clip = chips;
		audio.Play();
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(mainMenuGUI, new Vector3(0.15f, 0.5f, 0f), 1);
		
		iTween.MoveTo(chip1GUI, new Vector3(0.035f, 0.5f, 0.5f), 1.5f);
		
		iTween.MoveTo(chip2GUI, new Vector3(0.035f, 0.38f, 0.5f), 1.4f);
		
		iTween.MoveTo(chip3GUI, new Vector3(0.035f, 0.255f, 0.5f), 1.6f);
		
		audio.clip = chips;
		audio.Play();
		
	}
	
	/// <summary>
	/// Same exit as HideSideGUIStuff, but it brings in the difficulty panel instead; the 1, 1.5 and
	/// 2 second durations make easy, medium and hard arrive left to right.
	/// </summary>
	public IEnumerator StartGame () 
	{
		DisableSpade();
		GetComponent<GameState>().gameState = "Start Game";
		iTween.MoveTo(mainMenuGUI, new Vector3(-0.15f, 0.5f, 0f), 1);
		
		iTween.MoveTo(chip1GUI, new Vector3(-0.035f, 0.5f, 0.5f), 1);

		iTween.MoveTo(chip2GUI, new Vector3(-0.035f, 0.38f, 0.5f), 1);
		
		iTween.MoveTo(chip3GUI, new Vector3(-0.035f, 0.255f, 0.5f), 1);
		
		audio.clip = chips;
		audio.Play();
		
		yield return new WaitForSeconds(0.5f);
		
		iTween.MoveTo(difficultyBottomGUI, new Vector3(0.5f, 0.11f, 0f), 1);
		
		iTween.MoveTo(topGUI, new Vector3(0.5f, 0.91f, 0), 1);
		
		iTween.MoveTo(easyGUI, new Vector3(0.3f, 0.45f, 0.3f), 1);
		
		iTween.MoveTo(mediumGUI, new Vector3(0.47f, 0.49f, 0.5f), 1.5f);
		
		iTween.MoveTo(hardGUI, new Vector3(0.64f, 0.45f, 0.7f), 2);
		
		audio.clip = cards;
		audio.Play();
		
	}
	
	public IEnumerator EndGame()
	{
		yield return new WaitForSeconds(0.5f);
		Application.Quit();
		Debug.Log("Game Over");
	}
	
	public IEnumerator PauseGame()
	{
		GetComponent<GameState>().gameState = "Game Paused";
		
		pauseMenu.SetActive(true);
		
		iTween.FadeTo(pauseCard, 1, 1);
		
		iTween.MoveTo(blueChip, new Vector3(0.615f, 0.46f, 0.3f), 1);
		
		iTween.MoveTo(redChip, new Vector3(0.573f, 0.298f, 0.2f), 1);
		
		iTween.MoveTo(greenChip, new Vector3(0.415f, 0.675f, 0.3f), 1);
		
		iTween.MoveTo(purpleChip, new Vector3(0.387f, 0.518f, 0.2f), 1);
		
		audio.clip = chips;
		audio.Play();
		
		// The card sound starts 0.4 seconds after the chips and replaces it on the same
		// AudioSource.
		yield return new WaitForSeconds(0.4f);
		
		audio.clip = cards;
		audio.Play();
		
		yield return new WaitForSeconds(1);
		
		// Time stops last, 1.4 seconds in, because the scaled-time waits and the tweens would
		// stall if it stopped earlier.
		Time.timeScale = 0;
	}
	
	public void ReturnToGame()
	{
		// Time must run again before the tweens below, or they would not advance.
		Time.timeScale = 1;
		
		pauseMenu.SetActive(true);
		GetComponent<GameState>().gameState = "Gameplay";
		
		iTween.FadeTo(pauseCard, 0, 1);
		
		iTween.MoveTo(blueChip, new Vector3(0.615f, -0.29f, 0f), 1);
		
		iTween.MoveTo(redChip, new Vector3(0.573f, -0.12f, 0f), 1);
		
		iTween.MoveTo(greenChip, new Vector3(0.415f, 1.12f, 0f), 1);
		
		iTween.MoveTo(purpleChip, new Vector3(0.387f, 1.12f, 0f), 1);
		
		// PlayOneShot plays apart from the source's clip, so the chip sound keeps going when the
		// cards clip starts.
		audio.PlayOneShot(chips);
		
		audio.clip = cards;
		audio.Play();
	}
	
	public void PlayTexturePlane()
	{
		GetComponent<GameState>().gameState = "Movie";
		moviePlane.renderer.material.mainTexture = movTexture;
		moviePlane.SetActive(true);
		movTexture.Play();
	}
	
	public IEnumerator PlaySecondMovie()
	{
		GetComponent<GameState>().gameState = "Movie2";
		moviePlane.renderer.material.mainTexture = movCutscene;
		moviePlane.SetActive(true);
		movCutscene.Play();
		
		// For the cutscene the skip button is shown, the player's Timer and health are switched
		// off and the HUD is hidden; the same objects are looked up again and restored after the
		// wait.
		GameObject.Find("skip").guiTexture.enabled = true;
		
		spade.GetComponent<Timer>().enabled = false;
		spade.GetComponent<health>().enabled = false;
		GameObject.Find("hudGame 1").guiTexture.enabled = false;
		GameObject.Find("TimeText").guiText.enabled = false;
		
		
		// A fixed 52 seconds of scaled time, set apart from the clip's own length.
		yield return new WaitForSeconds(52);
		moviePlane.SetActive(false);
		
		GameObject.Find("skip").guiTexture.enabled = false;
		
		spade.GetComponent<Timer>().enabled = true;
		spade.GetComponent<health>().enabled = true;
		GameObject.Find("hudGame 1").guiTexture.enabled = true;
		GameObject.Find("TimeText").guiText.enabled = true;
	}
	
	
    public void Main () 
	{
	}
}
