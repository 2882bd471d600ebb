/*
 * Registers Level.Build under gameLevelStart, loads it, then drives one scripted run through the
 * menus and gameplay, printing a status line after each stage. Each stage sets input or calls
 * menuScript directly and then plays whole frames, so its effects show only once those frames have
 * passed. Show finds each object by name, so if any of them is inactive or destroyed the lookup
 * gives null and Show throws.
 */
using System;
using AIBehavior;
using UnityEngine;

// The host's part, which Unity plays in the game: loads gameLevelStart, makes the calls that the
// menu's buttons make, then plays with held input and prints what changed after each step.
public static class Program
{
	public static void Load()
	{
		Application.levels["gameLevelStart"] = Level.Build;
		Application.LoadLevel("gameLevelStart");
		// LoadLevel only records the name; the level is built at the end of the first frame and
		// its scripts get Awake and Start in the second, hence two frames.
		Play(0.04f);
	}

	// Frames of 0.02 s for the given seconds.
	public static void Play(float seconds)
	{
		// Rounding keeps float error from dropping a frame: 1.6 s gives 80 frames.
		for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
			Engine.Frame(0.02f);
	}

	static void Main()
	{
		Load();
		menuScript menu = GameObject.Find("menuControl").GetComponent<menuScript>();
		Show("loaded");
		menu.StartCoroutine(menu.MainMenu());
		Play(2);
		Show("MainMenu");
		menu.StartCoroutine(menu.StartGame());
		Play(2);
		Show("StartGame");
		menu.PlayTexturePlane();
		Play(1);
		Show("PlayTexturePlane");
		menu.Gameplay();
		menu.StartCoroutine(menu.EnableSpade());
		Play(1);
		Show("Gameplay and EnableSpade");

		Input.SetAxis("Vertical", 1);
		Play(1);
		Show("walk forward");
		Input.Hold("joystick button 4");
		Play(0.5f);
		Show("run into the time pickup, pickup hidden " + !GameObject.Find("timeMoney").renderer.enabled);
		Input.SetAxis("Vertical", 0);
		Input.Hold("joystick button 5");
		Play(0.1f);
		Show("crouch, height " + GameObject.Find("First Person Controller").GetComponent<CharacterController>().height);
		Input.Hold("Jump");
		Play(0.2f);
		Show("jump");
		Input.Hold();
		Play(2);
		Show("land");
		Input.Hold("Alpha2");
		Play(0.02f);
		// Alpha2 is held alone first so it reads as newly pressed; holding it again together with
		// Fire2 makes only Fire2 new on this frame.
		Input.Hold("Alpha2", "Fire2");
		Play(0.02f);
		Show("bullet gun at the Enemy");
		Input.Hold("Alpha1");
		Play(0.02f);
		Input.Hold("Alpha1", "Fire2");
		Play(0.02f);
		Show("projectile gun at the Enemy");
		Input.Hold();
		Input.SetAxis("Horizontal", 1);
		Play(1.6f);
		Show("strafe into the explosive, explosive gone " + (GameObject.Find("explosive") == null));
		Input.SetAxis("Horizontal", -1);
		Input.Hold("joystick button 4");
		Play(0.9f);
		Show("run into the victory trigger, victory shown " + GameObject.Find("victory").guiTexture.enabled);
		Input.SetAxis("Horizontal", 0);
		Input.Hold("joystick button 1");
		Play(0.02f);
		Show("joystick button 1, quit " + Application.hasQuit);
	}

	static void Show(string step)
	{
		Transform player = GameObject.Find("First Person Controller").transform;
		Console.WriteLine("{0}: gameState {1}, health {2}, time {3}, Enemy health {4}, player at {5}, level {6}", step,
			GameObject.Find("menuControl").GetComponent<GameState>().gameState, GameObject.Find("healthText").guiText.text,
			GameObject.Find("TimeText").guiText.text, GameObject.Find("Enemy").GetComponent<AIBehaviors>().health,
			player.position, Application.loadedLevelName);
	}
}
