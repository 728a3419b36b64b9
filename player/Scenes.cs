/*
 * Builds the starting objects and inspector values of each scene the scripts load. Register ties
 * scene names to the Menu, Game and Cave builders, and Engine.Load calls one after clearing the
 * previous scene's objects. Each builder places plain objects with Obj, gives them colliders and
 * bodies with Box, and makes the pieces the scripts spawn from with Prefab. Textures carry only a
 * size, sprites turn that into world units, and colliders take explicit box sizes, so these
 * numbers decide what overlaps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part of each scene the scripts load: plain objects with the scripts' components
/// and the values the inspector would hold. Art is blank placeholder textures and sprites.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Engine.Load logs an unregistered name as an error and keeps the current scene, so these
		// keys must match the names given to Application.LoadLevel and the player's first
		// argument.
		Engine.Register("menu", Menu);
		Engine.Register("balance_main_space", Game);
		Engine.Register("pl_cave", Cave);
	}

	static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged")
	{
		// The tag also decides what the player's world command shows, since it lists only objects
		// whose tag is not Untagged.
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Box(GameObject g, float width, float height, bool body = false)
	{
		// A box without a body still gets trigger messages, but only against a collider where
		// either side or a parent of it has a Rigidbody2D; the physics step moves only objects
		// with bodies.
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		if (body)
			g.AddComponent<Rigidbody2D>();
		return g;
	}

	static Transform Prefab(string name, string tag, float width, float height, bool body)
	{
		GameObject g = Engine.Prefab(name);
		g.tag = tag;
		return Box(g, width, height, body).transform;
	}

	static Texture2D Tex(int width = 64, int height = 64) => new Texture2D(width, height);
	/// <summary>
	/// At 100 pixels per unit a sprite's world size is its texture size divided by 100, so
	/// Sprite(2000, 1000) covers 20 by 10 units.
	/// </summary>
	static Sprite Sprite(int width, int height) => new Sprite(Tex(width, height), 100);
	static GUIStyle Style(Texture2D background) => new GUIStyle { normal = { background = background } };

	static GameObject MainCamera(float x, float y, float size)
	{
		GameObject g = Obj("Main Camera", x, y, "MainCamera");
		g.AddComponent<Camera>().orthographicSize = size;
		return g;
	}

	static DataIcons SomeData()
	{
		DataIcons di = Obj("SomeData").AddComponent<DataIcons>();
		// Twelve icons, so GetAchievementsIcon accepts ids 0 to 11; a larger id throws from the
		// list indexer.
		di.l_achievementsIcons = Enumerable.Range(0, 12).Select(i => Tex()).ToList();
		di.icon_questionMark = Tex();
		di.icon_first = Tex();
		return di;
	}

	static void Menu()
	{
		GameObject cam = MainCamera(0, 0, 5);
		cam.AddComponent<AudioSource>();
		mainMenu menu = cam.AddComponent<mainMenu>();
		cam.AddComponent<DisableSoundAndMusic>();
		cam.AddComponent<ExceptionLogging>();
		menu.xm = Obj("XmlManager").AddComponent<XmlManager>();
		menu.di = SomeData();
		menu.guiStyle.fontSize = 40;
		menu.mySkin = new GUISkin();
		// Fifteen styles, of which only indexes 9, 13 and 14 get a 600 by 400 background; the rest
		// have none.
		menu.l_guiStyle = Enumerable.Range(0, 15).Select(i => Style(i == 9 || i == 13 || i == 14 ? Tex(600, 400) : null)).ToList();
		menu.sprites_menu = new List<Sprite> { Sprite(300, 400), Sprite(500, 400), Sprite(200, 200), Sprite(64, 64) };
		TreePifagor tree = Obj("TreePifagor").AddComponent<TreePifagor>();
		tree.tr = Prefab("Branch", "Untagged", 0.2f, 1, false);
		tree.countIteration = 6;
		tree.angle = 20;
		tree.scale = 0.8f;
	}

	static CreatePlatforms Platforms(string name)
	{
		CreatePlatforms cp = Obj(name).AddComponent<CreatePlatforms>();
		// Widths cycle 3, 4, 5, 3, 4, 5 for Platform0 to Platform5, each half a unit tall and with
		// a body.
		cp.list_pref = Enumerable.Range(0, 6).Select(i => Prefab("Platform" + i, "Untagged", 3 + i % 3, 0.5f, true)).ToList();
		string[] bonuses = { "ArrowUp", "ArrowDown", "SpeedPlatformUp", "SpeedPlatformDown", "ChangeControll", "Heart", "QuestionMark" };
		cp.list_bonus = bonuses.Select(b =>
		{
			Transform t = Prefab(b, "Untagged", 0.6f, 0.6f, false);
			t.gameObject.AddComponent<Bonus>().name = b;
			return t;
		}).ToList();
		return cp;
	}

	// A first piece of a refill chain, inside its spawner's trigger and drifting left.
	static void Drifting(Transform prefab, Vector3 at) => ((Transform)Object.Instantiate(prefab, at, Quaternion.identity)).rigidbody2D.velocity = new Vector2(-1, 0);

	static void Game()
	{
		// An orthographic size of 8 is half the view's height and the aspect is 1280/720, so
		// around (10, 5) the view spans y -3 to 13 and x about -4.2 to 24.2.
		GameObject cam = MainCamera(10, 5, 8);
		cam.AddComponent<AudioSource>();
		Main main = cam.AddComponent<Main>();
		Gui gui = cam.AddComponent<Gui>();
		gui.r = cam.AddComponent<Records>();
		cam.AddComponent<FPS>();
		cam.AddComponent<DisableSoundAndMusic>();
		cam.AddComponent<ExceptionLogging>();
		gui.xm = Obj("XmlManager").AddComponent<XmlManager>();
		SomeData();
		gui.m = main;
		gui.mySkin = new GUISkin();
		gui.gui_menuBackground.normal.background = Tex(400, 200);
		gui.gui_pause.normal.background = Tex();
		gui.gui_getAchievementWidthMin = 0.31f;
		gui.gui_getAchievementHeightMin = 1;
		gui.gui_getAchievementWidthMax = 0.38f;
		gui.gui_getAchievementHeightTrue = 0.8f;
		gui.gui_getAchievementTimer = 3;
		gui.gui_getAchievementTimeOfLerps = 0.1f;

		main.cp = Platforms("CreatePLatforms");
		main.cp2 = Platforms("CreatePLatformsIn2Column");
		main.co = Obj("CreateObjects").AddComponent<CreateObjects>();
		// Sizes come from the index: width 0.6 + (i % 5) × 0.2 and height 0.6 + (i % 3) × 0.3, so
		// Object7 is 1.0 by 0.9 and all fall within 0.6 to 1.4 by 0.6 to 1.2.
		main.co.list_pref = Enumerable.Range(0, 21).Select(i => Prefab("Object" + i, "Untagged", 0.6f + i % 5 * 0.2f, 0.6f + i % 3 * 0.3f, true)).ToList();
		main.co.list_matArr = Enumerable.Range(0, 15).Select(i => new Material("Particles" + i)).ToList();
		main.co.partSyst = Engine.Prefab("Particles");
		main.co.partSyst.AddComponent<Renderer>();
		main.g = gui;
		main.player_lives = 3;
		main.timer = 10;
		main.timerBetweenObjectsStage = 5;

		BonusManager bm = Obj("BonusManager").AddComponent<BonusManager>();
		bm.sclaleObjectUp = 1.5f;
		bm.sclaleObjectDown = 0.6f;
		bm.speedBonusUp = 2;
		bm.speedBonusDown = 0.5f;
		bm.time = 5;
		bm.addLive = 1;

		// The laser sweeps the lower band from the camera's x to the left edge, where DestroyAllLeft
		// sends it back.
		GameObject laser = Box(Obj("Laser", 10, -3, "Laser"), 0.3f, 6, true);
		main.ldo = laser.AddComponent<LaserDestroyObjects>();
		main.ldo.laserSpeed = -2;
		main.ldo.m = main;
		// This box spans x -9 to -7 and y -25 to 35, left of the view, which starts near x -4.2.
		Box(Obj("DestroyAllLeft", -8, 5), 2, 60).AddComponent<DestroyAllLeft>().laser = laser.transform;
		Box(Obj("DestroyObjectLeft", 10, -7), 40, 1).AddComponent<DestroyObjectLeft>();
		// Spans x 35 to 37, past the view's right edge near 24.2.
		Box(Obj("DestroyObject", 36, 5), 2, 60).AddComponent<DestroyObject>();

		Obj("Help_en");
		Obj("Help_ru");
		Obj("DestroyFirstTimeHelp").AddComponent<DestroyFirstTimeHelp>();
		foreach (string name in new[] { "background1", "background2" })
		{
			GameObject bg = Obj(name, 10, 5);
			bg.AddComponent<SpriteRenderer>().sprite = Sprite(2000, 1000);
			bg.AddComponent<background_move>().speed = -2;
		}

		CreateBG createBG = Box(Obj("CreateBG", 29.25893f, 5.452251f + 4 * 0.9922f), 1, 0.5f).AddComponent<CreateBG>();
		createBG.bg_pref = Prefab("Column", "background", 1, 0.99f, true);
		createBG.tourch_pref = Prefab("Torch", "Untagged", 0.3f, 0.6f, true);
		createBG.tourch_pref.gameObject.AddComponent<Rigitbody_velocity>().platform_speed = 1;
		Drifting(createBG.bg_pref, createBG.transform.position);
		CreateWater water = Box(Obj("CreateWater", 30.22f, 2.474675f), 1, 0.5f).AddComponent<CreateWater>();
		water.water_pref = Prefab("Water", "water", 1, 0.5f, true);
		Drifting(water.water_pref, water.transform.position);
		CreateBorders borders = Box(Obj("CreateBorders", 22, 6), 1, 4).AddComponent<CreateBorders>();
		borders.border_pref = Prefab("Border", "border", 1, 0.9f, true);

		GameObject zoom = Obj("Camera Zoom", 10, 5);
		// This camera is untagged, so Camera.main still finds Main Camera.
		zoom.AddComponent<Camera>();
		zoom.AddComponent<CameraZoom>();
	}

	static void Cave()
	{
		CreateCubes cubes = MainCamera(0, 0, 5).AddComponent<CreateCubes>();
		cubes.pref = Prefab("Cube", "Player", 1, 1, true);
		cubes.pref2 = Prefab("Bar", "Player", 2, 0.5f, true);
		cubes.pref3 = Prefab("Plank", "Player", 3, 0.3f, true);
		// Spans y -8.5 to -7.5, below the y -5 to 5 view of a size 5 camera at the origin; it has
		// no body, so only pieces with bodies set off its trigger.
		Box(Obj("Bottom", 0, -8), 40, 1).AddComponent<TriggerEnter>().Lives = 3;
	}
}
