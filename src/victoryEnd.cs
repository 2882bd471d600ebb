/*
 * Shows the victory texture when an object tagged Player enters this trigger, hiding the HUD
 * texture and timer text, and from then on each frame waits for a joystick button to restart or
 * quit.
 */
using System;
using UnityEngine;

[Serializable]
public class victoryEnd : MonoBehaviour
{
	private GameObject healthGUI;
	public GameObject gameHudGUI;
	public GameObject timerGUI;
	public GameObject victoryGUI;
	public GameObject defeatGUI;
	bool reached;

	public void Awake()
	{
		GameObject.Find("victory").guiTexture.enabled = false;
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			GameObject.Find("victory").guiTexture.enabled = true;
			GameObject.Find("hudGame 1").guiTexture.enabled = false;
			GameObject.Find("TimeText").guiText.enabled = false;
			reached = true;
		}

	}

	public void Update()
	{
		// Once set, the flag is never cleared, so input is polled every later frame.
		if(reached)
			GameOver();
	}

	public void GameOver()
	{
		if(Input.GetKeyDown("joystick button 0"))
		{
			Application.LoadLevel("gameLevelStart");
			Debug.Log("RestartingLevel");
		}

		if(Input.GetKeyDown("joystick button 1"))
		{	
			Application.Quit();
			Debug.Log("Game Over");
		}
	}

	public void Main()
	{
	}
}
