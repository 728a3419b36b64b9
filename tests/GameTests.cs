/*
 * Plays the balance_main_space scene and checks lives, bonuses, kill zones, score, achievements,
 * pause, game over and scenery through PlayerPrefs, HUD text and the Main component. Start boots
 * with a fresh prefs file and writes language, difficulty and the help flag before the first frame
 * runs. Newest lets 50 frames pass and takes the last entry of Main.go_inst as the steered object,
 * and Pick drops a cloned bonus prefab onto it so the next frame collects it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static Main main => Play.Get<Main>("Main Camera");

	static void Start(int difficulty = 0, bool helpDone = true)
	{
		Play.Boot("balance_main_space");
		PlayerPrefs.SetString("Settings_language", "en");
		PlayerPrefs.SetInt("Settings_difficult", difficulty);
		PlayerPrefs.SetInt("firstTimePlay", helpDone ? 1 : 0);
		Play.Frames(1);
	}

	// The falling object the player steers: the newest one.
	static Transform Newest()
	{
		Play.Frames(50);
		return main.go_inst.Last();
	}

	static Transform Put(string bonus, Vector3 at)
	{
		Transform prefab = Play.Get<CreatePlatforms>("CreatePLatforms").list_bonus.First(b => b.name == bonus);
		// Instantiating a Transform prefab returns the clone's Transform, so the cast holds.
		return (Transform)Object.Instantiate(prefab, at, Quaternion.identity);
	}

	static void Pick(string bonus)
	{
		Transform o = Newest();
		Put(bonus, o.position);
		Play.Frames(1);
	}

	[Fact]
	public void StartSetsLivesAndShowsTheHudAndTheHelpUntilTheFirstTap()
	{
		Play.Boot("balance_main_space");
		PlayerPrefs.SetInt("addMultipleLives", 2);
		PlayerPrefs.SetInt("addLives", 1);
		Play.Frames(1);
		Assert.True(Play.Shows("Lives: 7") && Play.Shows("Gold: 0") && Play.Shows("Score: 0"));
		Assert.NotNull(GameObject.Find("Help_en"));
		Assert.Null(GameObject.Find("Help_ru"));
		Engine.Click(600, 400);
		Play.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt("firstTimePlay"));
		Assert.Null(GameObject.Find("Help_en"));
		// Start writes firstTimePlay as 1 into a new prefs file, so no help shows in either
		// language.
		Start();
		Assert.Null(GameObject.Find("Help_en"));
		Assert.Null(GameObject.Find("Help_ru"));
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(1, 1)]
	[InlineData(2, 15)]
	public void LivesFollowTheDifficulty(int difficulty, int lives)
	{
		Start(difficulty);
		Assert.Equal(lives, main.player_lives);
	}

	[Fact]
	public void PlatformsSpawnInStagesAndMoveLeftWithBonusesAtop()
	{
		Start(helpDone: false);
		Play.Frames(30);
		Transform spawner = GameObject.Find("CreatePLatforms").transform;
		Assert.NotEmpty(spawner.Kids());
		Assert.All(spawner.Kids(), p => Assert.True(p.rigidbody2D.velocity.x < 0));
		Play.Frames(600);
		Assert.True(main.timer > 0 && main.timer <= 10);
		Assert.Contains(Engine.sceneObjects, g => g.GetComponent<Bonus>() != null && g.transform.parent != null);
	}

	[Fact]
	public void ObjectsFromTheShopRangeFallAndAreSteered()
	{
		Play.Boot("balance_main_space");
		PlayerPrefs.SetInt("firstTimePlay", 1);
		// The range 20 to 21 gives Object20, and the particle range 5 to 8 gives materials 5, 6 or
		// 7, so both upper bounds are exclusive.
		PlayerPrefs.SetInt("minIndexObject", 20);
		PlayerPrefs.SetInt("maxIndexObject", 21);
		PlayerPrefs.SetInt("psMin", 5);
		PlayerPrefs.SetInt("psMax", 8);
		Transform o = Newest();
		Assert.Equal("Object20(Clone)", o.name);
		Assert.Equal("Object", o.tag);
		Assert.Contains(o.Kids(), c => c.renderer != null && new[] { "Particles5", "Particles6", "Particles7" }.Contains(c.renderer.material.name));
		Assert.Equal(new Vector2(-1, -2), o.rigidbody2D.velocity);
		// Five frames of d take the horizontal velocity from -1 to 1, and two frames of a held
		// touch bring it back to 0.
		for (int i = 0; i < 5; i++)
		{
			Engine.Key("d");
			Play.Frames(1);
		}
		Assert.Equal(1, o.rigidbody2D.velocity.x, 3);
		for (int i = 0; i < 2; i++)
		{
			Engine.Hold(100, 400);
			Play.Frames(1);
		}
		Assert.Equal(0, o.rigidbody2D.velocity.x, 3);
		Quaternion before = o.rotation;
		Engine.Key("w");
		Play.Frames(1);
		Assert.NotEqual(before.z, o.rotation.z);
		// After this pickup, the same d key gives a velocity of -0.5.
		Play.Get<BonusManager>("BonusManager").PickChangeControll();
		Engine.Key("d");
		Play.Frames(1);
		Assert.Equal(-0.5f, o.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void TheLaserCostsALifeAndKillZonesClearWhatLeaves()
	{
		Start();
		Transform laser = GameObject.Find("Laser").transform;
		Play.Frames(10);
		Assert.True(laser.position.x < 10);
		Transform o = Newest();
		int lives = main.player_lives;
		o.position = laser.position;
		Play.Frames(1);
		Assert.True(o == null);
		Assert.Equal(lives - 1, main.player_lives);
		// Pushed to -6.9 on the left, the laser is back at x 10 on the next frame.
		laser.position = new Vector3(-6.9f, laser.position.y, 0);
		Play.Frames(1);
		Assert.Equal(10, laser.position.x, 1);
		o = Newest();
		// The object at y -7 and the platforms at x -8 and 36 all lie where they get removed, and
		// all three are gone after one frame.
		o.position = new Vector3(0, -7, 0);
		Transform left = GameObject.Find("CreatePLatforms").transform.Kids().First();
		left.position = new Vector3(-8, 0, 0);
		Transform right = GameObject.Find("CreatePLatforms").transform.Kids().Last();
		right.position = new Vector3(36, 0, 0);
		Play.Frames(1);
		Assert.True(o == null && left == null && right == null);
	}

	[Fact]
	public void ABonusPaysGoldAndAppliesItsEffect()
	{
		Start();
		main.player_lives = 100;
		Pick("SpeedPlatformUp");
		// Each bonus pays 15 gold, stored at once and shown on screen a frame later.
		Assert.Equal(15, PlayerPrefs.GetFloat("Player_Gold"));
		Play.Frames(1);
		Assert.True(Play.Shows("Gold: 15"));
		Play.Frames(14 * 30);
		Transform platform = GameObject.Find("CreatePLatforms").transform.Kids().Last();
		float speed = platform.rigidbody2D.velocity.x;
		Play.Frames(60);
		Assert.Equal(speed / 2, platform.rigidbody2D.velocity.x, 3);
		Pick("ArrowUp");
		Transform o = Newest();
		// ArrowUp makes the steered object 1.5 times as wide, and 180 frames later the newest
		// object is back to 1.
		Assert.Equal(1.5f, o.localScale.x, 3);
		Play.Frames(6 * 30);
		Assert.Equal(1, main.go_inst.Last().localScale.x, 3);
	}

	[Fact]
	public void HeartAddsALifeButNotOnEasy()
	{
		// On difficulty 0 a Heart raises 3 lives to 4; on difficulty 1 the single life stays 1.
		Start(0);
		Pick("Heart");
		Assert.Equal(4, main.player_lives);
		Start(1);
		Pick("Heart");
		Assert.Equal(1, main.player_lives);
	}

	[Fact]
	public void TheFortiethPickupCompletesTheBonusAchievement()
	{
		Start();
		BonusManager bm = Play.Get<BonusManager>("BonusManager");
		// Forty pickups pay 40 times 15 = 600 gold, and reaching 40 points completes achievement
		// 10, whose reward of 300 brings the total to 900.
		for (int i = 0; i < 40; i++)
			bm.DetermiteBonus("QuestionMark");
		Assert.Equal(40, PlayerPrefs.GetFloat("A_Id=10Points"));
		Assert.Equal(40 * 15 + 300, PlayerPrefs.GetFloat("Player_Gold"));
	}

	[Fact]
	public void ScoreTicksAndACompletedAchievementPaysAndSlidesIn()
	{
		Start(2);
		// Just below its goal of 10, so the first points earned complete achievement 4; its stored
		// points stop at 10 and its reward brings gold to 100.
		PlayerPrefs.SetFloat("A_Id=4Points", 9.9999f);
		Play.Frames(30);
		Assert.True(Play.Shows("Score: 15"));
		Play.Frames(5 * 30);
		Assert.Equal(10, PlayerPrefs.GetFloat("A_Id=4Points"));
		Assert.Equal(5f / 60, PlayerPrefs.GetFloat("A_Id=5Points"), 4);
		Assert.Equal(100, PlayerPrefs.GetFloat("Player_Gold"));
		Assert.True(Play.Shows("Achievement earned!") && Play.Shows("Warm-up"));
	}

	[Fact]
	public void AnAchievementPaysItsGoldOnce()
	{
		Start();
		Gui gui = Play.Get<Gui>("Main Camera");
		// Completing the same achievement twice pays its 100 gold only once.
		gui.SetAchievementPoints(0, 500);
		gui.SetAchievementPoints(0, 500);
		Assert.Equal(100, gui.GetGold());
	}

	static void Pause()
	{
		Engine.Click(1180, 50);
		Play.Frames(2);
	}

	[Fact]
	public void PauseContinuesShowsAchievementsAndExitsWithARecord()
	{
		Start(1);
		main.player_lives = 100;
		Play.Frames(89);
		Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("Continue"));
		Play.Tap("Achievements");
		Assert.True(Play.Shows("First points"));
		Play.Drag("First points", 150);
		Play.Tap("Back");
		Engine.Click(10, 10);
		Play.Frames(2);
		Assert.Equal(1, Time.timeScale);
		Play.Frames(30);
		Pause();
		Play.Tap("Exit to menu");
		Assert.Equal("menu", Engine.scene);
		Assert.InRange(PlayerPrefs.GetInt("records_1"), 80, 82);
	}

	[Fact]
	public void GameOverShowsTheScoreCountsOnceAndRestartsOnATap()
	{
		Start();
		// With one life left, hitting the laser ends the game and freezes time at scale 0.
		main.player_lives = 1;
		Transform o = Newest();
		o.position = GameObject.Find("Laser").transform.position;
		Play.Frames(3);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Shows("Game over") && Play.Shows("Your score: 15"));
		Assert.Equal(1, PlayerPrefs.GetFloat("A_Id=11Points"));
		// A tap restarts: the score of 15 becomes the first record and lives reset to 3.
		Engine.Click(600, 600);
		Play.Frames(2);
		Assert.Equal(15, PlayerPrefs.GetInt("records_1"));
		Assert.Equal(3, main.player_lives);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SceneryRefillsAndScrolls()
	{
		Start(helpDone: false);
		Transform bg = GameObject.Find("background2").transform;
		bg.position = new Vector3(-14, 5, 0);
		Play.Frames(30 * 30);
		// Over 900 frames the scenery keeps refilling, leaving more than 240 background tiles and
		// 20 water tiles.
		Assert.True(Engine.sceneObjects.Count(g => g.tag == "background") > 12 * 20);
		Assert.True(Engine.sceneObjects.Count(g => g.tag == "water") > 20);
		Assert.Contains(Engine.sceneObjects, g => g.tag == "border");
		Assert.Contains(Engine.sceneObjects, g => g.name == "Torch(Clone)" && g.GetComponent<Rigidbody2D>().velocity.x == -1);
		Assert.True(bg.position.x > -14);
		Assert.Equal(new Rect(.5f, .5f, .5f, .5f), Play.Get<Camera>("Camera Zoom").rect);
	}

	[Fact]
	public void FpsCounterAndMusicFollowTheSettings()
	{
		Play.Boot("balance_main_space");
		PlayerPrefs.SetInt("Settings_FPS", 1);
		// Settings_Music is never written here, so the music source stays disabled.
		Play.Frames(2);
		Assert.Contains(Engine.controls, c => c.text.EndsWith(" fps)"));
		Assert.False(Play.Get<AudioSource>("Main Camera").enabled);
	}

	[Fact]
	public void ErrorsGoToLogTxtAndGoldIsSavedOnQuit()
	{
		File.Delete("Log.txt");
		Start();
		Play.Get<BonusManager>("BonusManager").DetermiteBonus("Nope");
		Assert.Contains("Can't determine name bonus: Nope", File.ReadAllText("Log.txt"));
		Engine.Quit();
		// Quitting saves the prefs to the file as tab-separated key and value lines.
		Assert.Contains("Player_Gold\t15", File.ReadAllText(Play.Prefs));
	}
}
