/*
 * Plays scenarios on a fresh level from LevelTest, placing the player next to a level piece or
 * calling menuScript's coroutines, then running frames and checking HUD text, visibility,
 * positions, game state and time scale.
 */
using UnityEngine;
using Xunit;

// The HUD, the menus and the pieces that the player touches.
public class HudAndMenuTests : LevelTest
{
	string State => menu.GetComponent<GameState>().gameState;

	[Fact]
	public void ExplosiveHurtsThePlayerAndLeavesAnExplosionAtTheContact()
	{
		// (3, 4.2) is 0.8 from the explosive at (3, 5), under the summed radii of 1, so the two
		// begin to touch in this one frame.
		Touch(3, 4.2f);
		Assert.Equal("90", Text("healthText"));
		Assert.Null(Find("explosive"));
		Transform explosion = Find("explosion(Clone)").transform;
		// The contact point is the player's centre plus the unit normal toward the explosive times
		// the player's radius 0.5: (3, 0, 4.2) + (0, 0, 0.5) gives z 4.7, and the explosion's up
		// axis is expected to lie along that normal.
		Assert.Equal(4.7, explosion.position.z, 0.001);
		Assert.Equal(1, (explosion.rotation * Vector3.up).z, 0.001);
	}

	[Fact]
	public void HealthShowsDamageAndHealingAndGameOverAtZero()
	{
		health h = player.GetComponent<health>();
		Assert.Equal("100", Text("healthText"));
		Assert.False(Shown("gameOver"));
		h.ApplyDamage(30);
		h.ApplyHealth(10);
		Assert.Equal("80", Text("healthText"));
		Assert.False(Shown("gameOver"));
		h.ApplyDamage(80);
		Assert.Equal("0", Text("healthText"));
		Assert.True(Shown("gameOver"));
		Assert.False(Shown("hudGame 1"));
		Assert.False(Find("TimeText").guiText.enabled);
	}

	[Fact]
	public void LaserEndsTheGameAndTheButtonsWorkAfterIt()
	{
		// Placed 0.8 from the laser at (10, -10), so the two touch in this frame.
		Touch(10, -9.2f);
		Assert.Equal("0", Text("healthText"));
		Assert.True(Shown("gameOver"));
		AssertButtonsRestartAndQuit();
	}

	[Fact]
	public void MenusMoveBetweenScreens()
	{
		Assert.Equal("Title Screen", State);
		menu.StartCoroutine(menu.MainMenu());
		Program.Play(2.5f);
		Assert.Equal("Main Menu", State);
		Assert.Equal(0, menu.titleScreen.guiTexture.color.a, 0.001);
		Assert.Equal(0.15, menu.mainMenuGUI.transform.position.x, 0.001);
		Assert.True(menu.chip3GUI.activeSelf);
		Assert.Equal(0.035, menu.chip3GUI.transform.position.x, 0.001);
		menu.StartCoroutine(menu.HideSideGUIStuff());
		Program.Play(2.6f);
		Assert.Equal("Instructions", State);
		Assert.Equal(-0.15, menu.mainMenuGUI.transform.position.x, 0.001);
		Assert.Equal(0.11, menu.instructionsBottomGUI.transform.position.y, 0.001);
		menu.StartCoroutine(menu.BackToMenu());
		Program.Play(2.6f);
		Assert.Equal("Main Menu", State);
		Assert.Equal(-0.11, menu.instructionsBottomGUI.transform.position.y, 0.001);
		Assert.Equal(0.15, menu.mainMenuGUI.transform.position.x, 0.001);
		menu.StartCoroutine(menu.StartGame());
		Program.Play(2.6f);
		Assert.Equal("Start Game", State);
		Assert.Equal(0.64, menu.hardGUI.transform.position.x, 0.001);
		menu.StartCoroutine(menu.EndGame());
		Program.Play(0.4f);
		// Quit must land between 0.4 and 0.6 s after EndGame starts.
		Assert.False(Application.hasQuit);
		Program.Play(0.2f);
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void SpadeStaysStillUnderTheMenusAndMovesOnceTheGameStarts()
	{
		spadeScript spade = player.GetComponent<spadeScript>();
		Input.SetAxis("Vertical", 1);
		Program.Play(0.5f);
		Assert.False(spade.enabled);
		Assert.Equal(0, Position.z);
		menu.Gameplay();
		menu.StartCoroutine(menu.EnableSpade());
		// The spade stays still for the first 0.4 s after EnableSpade and moves within the next
		// 0.6 s.
		Program.Play(0.4f);
		Assert.Equal(0, Position.z);
		Program.Play(0.6f);
		Assert.Equal("Gameplay", State);
		Assert.True(Position.z > 0.5f);
		menu.StartCoroutine(menu.MainMenu());
		Assert.False(spade.enabled);
	}

	[Fact]
	public void PauseFreezesTimeAfterTheCardComesInAndReturnRestoresIt()
	{
		menu.StartCoroutine(menu.PauseGame());
		Program.Play(1.3f);
		Assert.Equal("Game Paused", State);
		// At 1.3 s the state has changed but time still runs; by 1.5 s, once the card has faded
		// in, the scale is 0.
		Assert.Equal(1, Time.timeScale);
		Program.Play(0.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, menu.pauseCard.guiTexture.color.a, 0.001);
		Assert.Equal(0.46, menu.blueChip.transform.position.y, 0.001);
		menu.ReturnToGame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Gameplay", State);
		Program.Play(1.1f);
		Assert.Equal(0, menu.pauseCard.guiTexture.color.a, 0.001);
	}

	[Fact]
	public void MoviesPlayOnThePlaneAndTheCutsceneStopsTheGameFor52Seconds()
	{
		Renderer plane = Find("MoviePlane").renderer;
		menu.PlayTexturePlane();
		Assert.Equal("Movie", State);
		Assert.Same(menu.movTexture, plane.material.mainTexture);
		Assert.True(menu.movTexture.isPlaying);
		menu.StartCoroutine(menu.PlaySecondMovie());
		Assert.Same(menu.movCutscene, plane.material.mainTexture);
		Assert.True(menu.movCutscene.isPlaying);
		Assert.True(Shown("skip"));
		Assert.False(player.GetComponent<health>().enabled);
		Assert.False(Shown("hudGame 1"));
		Assert.False(Find("TimeText").guiText.enabled);
		string time = Text("TimeText");
		// 51.9 s of play leaves the time text unchanged, so the clock stands still during the
		// cutscene; 0.2 s more passes 52 s and the game resumes.
		Program.Play(51.9f);
		Assert.Equal(time, Text("TimeText"));
		Program.Play(0.2f);
		Assert.False(plane.gameObject.activeSelf);
		Assert.False(Shown("skip"));
		Assert.True(player.GetComponent<Timer>().enabled);
		Assert.True(player.GetComponent<health>().enabled);
		Assert.True(Shown("hudGame 1"));
		Assert.True(Find("TimeText").guiText.enabled);
	}

	[Fact]
	public void PitPutsThePlayerBackAtTheSpawnPoint()
	{
		// (0, -3.5) is 0.5 from the pit at z -4, and the spawn point is the origin.
		Touch(0, -3.5f);
		Assert.Equal(0, Position.z);
	}

	[Fact]
	public void LeftClickReloadsTheLevel()
	{
		// Input names mouse button 0 "mouse 0"; a different player object afterwards shows the
		// level was rebuilt.
		Input.Hold("mouse 0");
		Program.Play(0.02f);
		Assert.NotSame(player, Find("First Person Controller"));
		Assert.Equal("gameLevelStart", Application.loadedLevelName);
	}
}
