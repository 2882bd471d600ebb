/*
 * Gives every test a freshly loaded level: the constructor resets static engine state that an
 * earlier test may have left, loads gameLevelStart and keeps the player and the menu script.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads gameLevelStart as example/Level.cs builds it, to be played through the engine's frames.
public abstract class LevelTest
{
	protected GameObject player;
	protected menuScript menu;

	protected LevelTest()
	{
		// A test can leave timeScale at 0, and loading a level does not reset it.
		Time.timeScale = 1;
		Input.Clear();
		Application.Clear();
		Program.Load();
		player = Find("First Person Controller");
		menu = Find("menuControl").GetComponent<menuScript>();
	}

	protected static GameObject Find(string name) => GameObject.Find(name);
	protected static string Text(string name) => Find(name).guiText.text;
	protected static bool Shown(string name) => Find(name).guiTexture.enabled;
	protected Vector3 Position => player.transform.position;

	protected void Touch(float x, float z)
	{
		player.transform.position = new Vector3(x, 0, z);
		Program.Play(0.02f);
	}

	protected void AssertButtonsRestartAndQuit()
	{
		Program.Play(0.1f);
		Input.Hold("joystick button 1");
		Program.Play(0.02f);
		Assert.True(Application.hasQuit);
		// hasQuit stays true through the reload that follows, since only Application.Clear resets
		// it.
		Input.Hold("joystick button 0");
		Program.Play(0.02f);
		Assert.NotSame(player, Find("First Person Controller"));
	}
}
