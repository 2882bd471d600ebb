/*
 * Gameplay tests on a LevelTest fixture. The constructor switches the menu to gameplay, starts the
 * spade coroutine and plays 0.6 seconds, so each test begins with the player already in play. Each
 * test sets input axes and held keys, advances time with Program.Play, then checks positions,
 * clips, component values and named scene objects. Walk combines these steps: it measures forward
 * travel over a played interval and asserts which clip is playing at its end.
 */
using AIBehavior;
using UnityEngine;
using Xunit;

// The player, the weapons, the pickup, the victory and the clock, once the game has started.
public class PlayTests : LevelTest
{
	/// <summary>
	/// The spade character's Animation, read once so Walk and the jump test can ask which clip is
	/// playing.
	/// </summary>
	Animation clips;

	public PlayTests()
	{
		clips = Find("SpadeCharacter").animation;
		menu.Gameplay();
		menu.StartCoroutine(menu.EnableSpade());
		Program.Play(0.6f);
	}

	CharacterController Controller => player.GetComponent<CharacterController>();
	float Health(GameObject enemy) => enemy.GetComponent<AIBehaviors>().health;

	/// <summary>
	/// Measures only the change in z, so sideways and backward cases are checked by their clip
	/// alone.
	/// </summary>
	float Walk(string clip, float seconds)
	{
		float z = Position.z;
		Program.Play(seconds);
		Assert.True(clips.IsPlaying(clip));
		return Position.z - z;
	}

	[Fact]
	public void RunningIsFasterThanWalkingWithItsOwnClipAndSound()
	{
		Input.SetAxis("Vertical", 1);
		// Walking gives 0.75 units in 0.5 s, against 3 when running at the next Walk, four times
		// as far.
		Assert.Equal(0.75, Walk("Walk", 0.5f), 0.001);
		Assert.True(Find("walkSource").audio.enabled);
		Assert.Equal(1, player.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		Input.Hold("joystick button 4");
		// One 0.02 s step lets the held run button take hold before Walk starts measuring.
		Program.Play(0.02f);
		Assert.Equal(3, Walk("Run", 0.5f), 0.001);
		Assert.True(Find("runSource").audio.enabled);
		Assert.Equal(10, player.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
	}

	[Fact]
	public void EachDirectionPlaysItsClip()
	{
		(float h, float v, string key, string clip)[] cases = {
			(-1, 0, "", "strafeWalkLeft"), (1, 0, "joystick button 4", "strafeRunRight"),
			(0, -1, "", "walkBackward"), (0, -1, "joystick button 4", "runBackward"), (0, 0, "", "IdleSpade") };
		// Cases run in order with no reset, each overwriting the previous axes and key. The last
		// has no movement and ends in IdleSpade, after which walk audio must be off.
		foreach (var c in cases)
		{
			Input.SetAxis("Horizontal", c.h);
			Input.SetAxis("Vertical", c.v);
			Input.Hold(c.key);
			Walk(c.clip, 0.04f);
		}
		Assert.False(Find("walkSource").audio.enabled);
		Input.SetAxis("Fire1", 1);
		Walk("CrouchIdle", 0.02f);
	}

	[Fact]
	public void CrouchLowersTheControllerUntilReleased()
	{
		// Height goes from 2 to 1 and center.y to -0.5, so the bottom stays put: center minus half
		// the height is -1 both times.
		Input.Hold("joystick button 5");
		Program.Play(0.02f);
		Assert.Equal(1, Controller.height);
		Assert.Equal(-0.5, Controller.center.y);
		Assert.Equal(3, player.GetComponent<CharacterMotor>().movement.maxForwardSpeed);
		Input.Hold();
		Program.Play(0.02f);
		Assert.Equal(2, Controller.height);
		Assert.Equal(0, Controller.center.y);
	}

	[Fact]
	public void JumpRisesAndGravityBringsThePlayerDown()
	{
		Input.Hold("Jump");
		Program.Play(0.02f);
		Assert.True(clips.IsPlaying("JumpSpade"));
		Input.Hold();
		// At about 0.4 s the player is near 1.6 up; 0.5 s later it is back at 0 and grounded.
		Program.Play(0.38f);
		Assert.Equal(1.6, Position.y, 0.1);
		Program.Play(0.5f);
		Assert.Equal(0, Position.y);
		Assert.True(Controller.isGrounded);
	}

	[Fact]
	public void MouseTurnsThePlayerOnlyWhileMoving()
	{
		// Mouse X alone for 0.2 s leaves forward's x at 0; turning appears only once Vertical is
		// set.
		Input.SetAxis("Mouse X", 0.5f);
		Program.Play(0.2f);
		Assert.Equal(0, player.transform.TransformDirection(Vector3.forward).x, 0.001);
		Input.SetAxis("Vertical", 1);
		Program.Play(0.2f);
		Assert.True(player.transform.TransformDirection(Vector3.forward).x > 0.1f);
	}

	[Fact]
	public void SimpleMoverGoesForwardAndTurns()
	{
		Transform mover = Find("mover").transform;
		Input.SetAxis("Vertical", 1);
		Program.Play(1);
		Assert.True(mover.position.z > -5);
		Input.SetAxis("Mouse X", 1);
		Program.Play(0.1f);
		Assert.True(mover.TransformDirection(Vector3.forward).x > 0.1f);
	}

	[Fact]
	public void TimePickupAddsTenSecondsOnceAndGoesAfterItsNotice()
	{
		Timer timer = player.GetComponent<Timer>();
		GameObject pickup = Find("timeMoney");
		float before = timer.timeLeft;
		Touch(0, 3.2f);
		// The expected value allows for one 0.02 s step of countdown during the touch.
		Assert.Equal(before + 10 - 0.02, timer.timeLeft, 0.001);
		Assert.False(pickup.renderer.enabled);
		Assert.Null(Find("Sparkle Rising"));
		// Leaving and touching again adds nothing more: after 0.96 s only 1.02 s in total has been
		// counted down.
		Touch(0, 0);
		Touch(0, 3.2f);
		Program.Play(0.96f);
		Assert.Equal(before + 10 - 1.02, timer.timeLeft, 0.001);
		Assert.Equal(1, Find("10seconds").guiTexture.color.a, 0.001);
		Program.Play(1);
		Assert.Equal(0, Find("10seconds").guiTexture.color.a, 0.001);
		Assert.Null(Find("timeMoney"));
	}

	[Fact]
	public void VictoryShowsAndTheButtonsWorkAfterIt()
	{
		Touch(-3, 4.2f);
		Assert.True(Shown("victory"));
		Assert.False(Shown("hudGame 1"));
		Assert.False(Find("TimeText").guiText.enabled);
		AssertButtonsRestartAndQuit();
	}

	[Fact]
	public void WeaponsSwitchAndShootTheEnemyAhead()
	{
		GameObject enemy = Find("Enemy");
		Touch(0, 5);
		Input.Hold("Fire2");
		Program.Play(0.02f);
		Rigidbody projectile = Find("projectile(Clone)").GetComponent<Rigidbody>();
		Assert.Equal(20, projectile.velocity.z);
		Program.Play(0.1f);
		// The projectile travels at 20 units per second, so 0.1 s moves it 2 units. Each hit takes
		// 10 health: 100, then 90, then 80.
		Assert.Equal(7, projectile.transform.position.z, 0.001);
		Assert.Equal(90, Health(enemy));
		// Releasing for one step makes the next Fire2 a fresh press, together with the Alpha2
		// weapon key.
		Input.Hold();
		Program.Play(0.02f);
		Input.Hold("Alpha2", "Fire2");
		Program.Play(0.02f);
		Assert.Equal(13.5, Find("bulletHole(Clone)").transform.position.z, 0.001);
		Assert.Equal(80, Health(enemy));
	}

	[Fact]
	public void TheRayReachesFifteenUnits()
	{
		GameObject enemy = Find("Enemy");
		Touch(0, 5);
		// Moving the enemy from 20.6 to 20.4 brackets the ray's reach: the first shot misses and
		// leaves no hole, the second hits.
		enemy.transform.position = new Vector3(0, 0, 20.6f);
		Input.Hold("Alpha2", "Fire2");
		Program.Play(0.02f);
		Assert.Equal(100, Health(enemy));
		Assert.Null(Find("bulletHole(Clone)"));
		enemy.transform.position = new Vector3(0, 0, 20.4f);
		Input.Hold();
		Program.Play(0.02f);
		Input.Hold("Fire2");
		Program.Play(0.02f);
		Assert.Equal(90, Health(enemy));
	}

	[Fact]
	public void ClockCountsDownGainsTimeStandsStillWhileDisabledAndRunsOut()
	{
		Timer timer = player.GetComponent<Timer>();
		timer.timeLeft = 100;
		Program.Play(1);
		Assert.Equal("99", Find("TimeText").guiText.text);
		timer.ApplyTime();
		Program.Play(0.02f);
		// Time was about 99, plus 10, minus 0.02 s, which is 108.98; the display shows "108", so
		// it drops the fraction.
		Assert.Equal("108", Find("TimeText").guiText.text);
		timer.enabled = false;
		Program.Play(1);
		Assert.Equal("108", Find("TimeText").guiText.text);
		Assert.False(Find("timeOver").guiTexture.enabled);
		timer.enabled = true;
		// With 0.5 s left and 0.6 s played, the display ends at "0" and the timeOver texture
		// shows.
		timer.timeLeft = 0.5f;
		Program.Play(0.6f);
		Assert.Equal("0", Find("TimeText").guiText.text);
		Assert.True(Find("timeOver").guiTexture.enabled);
	}
}
