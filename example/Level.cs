/*
 * Creates every object of gameLevelStart in the current scene with four small helpers: Place names
 * and positions a new object, Gui adds a GUITexture to it, Prefab leaves a template inactive, and
 * Trigger gives an object a trigger collider. Timer, Program and the tests look objects up by name
 * with GameObject.Find, so renaming one here breaks those lookups. Every collider here keeps
 * radius 0.5, so two objects touch once their centres are less than 1 unit apart.
 */
using AIBehavior;
using UnityEngine;

// Builds the level "gameLevelStart" as its scene would: the HUD, the player, the menus and the
// level's pieces, each wired through its public fields. Prefabs stay inactive; clips and movies
// are blank placeholders. The player stands at the origin facing +z.
public static class Level
{
	public static void Build()
	{
		Place("healthText").AddComponent<GUIText>();
		Place("TimeText").AddComponent<GUIText>();
		foreach (string name in new[] { "gameOver", "timeOver", "victory", "hudGame 1" })
			Gui(name, 0.5f, 0.5f, 0);
		Gui("skip", 0.9f, 0.1f, 0).guiTexture.enabled = false;
		// color is a field of the GUITexture class, so this sets the alpha in place, and the
		// texture starts fully transparent.
		Gui("10seconds", 0.5f, 0.8f, 0).guiTexture.color.a = 0;
		Place("MoviePlane").AddComponent<Renderer>();

		GameObject player = Place("First Person Controller");
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		player.AddComponent<spadeScript>();
		player.AddComponent<health>();
		player.AddComponent<Timer>();
		weaponz weapons = player.AddComponent<weaponz>();
		// Both fields point at the player object itself, so any position or rotation read from
		// them is the player's.
		weapons.mainCamera = player;
		weapons.projectileGun = player;
		weapons.projectileSpeed = 20;
		// Because this is the Rigidbody of an inactive prefab, an Instantiate of it returns the
		// copy's Rigidbody rather than the copied object.
		weapons.projectiles = Prefab("projectile").AddComponent<Rigidbody>();
		weapons.bulletHoleDecal = Prefab("bulletHole");
		Place("SpadeCharacter").AddComponent<Animation>();
		Place("walkSource").AddComponent<AudioSource>();
		Place("runSource").AddComponent<AudioSource>();

		GameObject control = Place("menuControl");
		control.AddComponent<GameState>();
		control.AddComponent<AudioSource>();
		menuScript menu = control.AddComponent<menuScript>();
		menu.titleScreen = Gui("titleScreen", 0.5f, 0.5f, 0);
		menu.pressButton = Gui("pressButton", 0.5f, 0.3f, 0);
		// Gui positions are fractions of the screen; an x of -0.15 puts the main menu off the left
		// edge until the menu moves it in, to 0.15 in the menu test.
		menu.mainMenuGUI = Gui("mainMenu", -0.15f, 0.5f, 0);
		menu.chip1GUI = Gui("chip1", -0.035f, 0.5f, 0.5f);
		menu.chip2GUI = Gui("chip2", -0.035f, 0.38f, 0.5f);
		menu.chip3GUI = Gui("chip3", -0.035f, 0.255f, 0.5f);
		// The chips start inactive, so GameObject.Find cannot see them until something reactivates
		// them.
		menu.chip1GUI.SetActive(false);
		menu.chip2GUI.SetActive(false);
		menu.chip3GUI.SetActive(false);
		menu.instructionsBottomGUI = Gui("instructionsBottom", 0.5f, -0.11f, 0);
		menu.topGUI = Gui("top", 0.5f, 1.1f, 0);
		menu.buttonsGUI = Gui("buttons", -0.5f, 0.53f, 0);
		menu.difficultyBottomGUI = Gui("difficultyBottom", 0.5f, -0.11f, 0);
		menu.easyGUI = Gui("easy", -0.36f, 0.45f, 0.3f);
		menu.mediumGUI = Gui("medium", -0.5f, 0.49f, 0.5f);
		menu.hardGUI = Gui("hard", -0.61f, 0.45f, 0.7f);
		Place("pauseMenu");
		menu.pauseCard = Gui("pauseCard", 0.5f, 0.5f, 0);
		menu.pauseCard.guiTexture.color.a = 0;
		menu.blueChip = Gui("blueChip", 0.615f, -0.29f, 0);
		menu.redChip = Gui("redChip", 0.573f, -0.12f, 0);
		menu.greenChip = Gui("greenChip", 0.415f, 1.12f, 0);
		menu.purpleChip = Gui("purpleChip", 0.387f, 1.12f, 0);
		menu.chips = new AudioClip { name = "chips" };
		menu.cards = new AudioClip { name = "cards" };
		menu.movTexture = new MovieTexture { name = "intro" };
		menu.movCutscene = new MovieTexture { name = "cutscene" };

		explosion1 explosive = Place("explosive", 3, 0, 5).AddComponent<explosion1>();
		explosive.gameObject.AddComponent<Collider>();
		explosive.explosionPrefab = Prefab("explosion").transform;
		Place("laser", 10, 0, -10).AddComponent<Collider>();

		// The pit sits 4 units behind the start and its spawn point is the origin, so a respawn
		// puts the player back at z 0.
		respawn pit = Place("pit", 0, 0, -4).AddComponent<respawn>();
		Trigger(pit.gameObject);
		pit.SpawnPoint = Place("spawnPoint").transform;
		pit.player = player;

		GameObject pickup = Place("timeMoney", 0, 0, 4);
		Trigger(pickup);
		pickup.AddComponent<Renderer>();
		pickup.AddComponent<timerMoney>();
		Place("Sparkle Rising", 0, 0, 4).transform.parent = pickup.transform;

		// Trigger returns its argument, so the component can be added in the same expression.
		Trigger(Place("victoryTrigger", -3, 0, 5)).AddComponent<victoryEnd>();
		GameObject enemy = Place("Enemy", 0, 0, 14);
		enemy.tag = "Enemy";
		enemy.AddComponent<Collider>();
		enemy.AddComponent<AIBehaviors>();

		Place("restart").AddComponent<restart>();
		GameObject mover = Place("mover", -10, 0, -10);
		mover.AddComponent<CharacterController>();
		mover.AddComponent<speed>();
	}

	static GameObject Place(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Gui(string name, float x, float y, float z)
	{
		GameObject o = Place(name, x, y, z);
		o.AddComponent<GUITexture>();
		return o;
	}

	static GameObject Prefab(string name)
	{
		GameObject o = Place(name);
		o.SetActive(false);
		return o;
	}

	static GameObject Trigger(GameObject o)
	{
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}
}
