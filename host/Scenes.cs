// The Unity player's part, in code: builds the "menu" and "game" scenes and the animal prefabs
// with their inspector values, as the scene and prefab files would. There is no art: sprites are
// blank placeholders named for what they show.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run before Engine.LoadScene, which looks scene builders up by name.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("menu", BuildMenu);
		Engine.RegisterScene("game", BuildGame);
		// Four land animals as (name, health, speed, agressive): only the wolf and the polar bear
		// are agressive. RegisterPrefab takes each out of the scene, to be used by Resources.Load
		// under that name.
		foreach (var (name, health, speed, agressive) in new[] { ("BotWolf", 20, 2f, true), ("BotFox", 15, 2.5f, false), ("BotStag", 30, 3f, false), ("BotPolar", 40, 2f, true) })
			Engine.RegisterPrefab(Animal(name, health, speed, agressive));
		Engine.RegisterPrefab(Fish());
	}

	/// <summary>
	/// A UI object gets its RectTransform before the parent is set, since AddComponent puts it in
	/// place of the Transform. The position is set after parenting, so x, y and z are relative to
	/// the parent, or to the world when there is none.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool ui = false)
	{
		var g = new GameObject(name);
		if (ui) g.AddComponent<RectTransform>();
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Text Label(string name, Transform parent, string text = "")
	{
		var t = Make(name, parent, ui: true).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// Names the sprites by prefix and index: Sprites("star", 5) gives star0 to star4.
	/// </summary>
	static Sprite[] Sprites(string prefix, int count)
	{
		var s = new Sprite[count];
		for (int i = 0; i < count; i++) s[i] = new Sprite(prefix + i);
		return s;
	}

	static void BuildMenu()
	{
		var mm = Make("MenuManager").AddComponent<MenuManager>();
		Transform canvas = Make("Canvas", ui: true).transform;
		mm.MainMenu = (RectTransform)Make("MainMenu", canvas, ui: true).transform;
		Make("btnMore", mm.MainMenu, ui: true).AddComponent<BtnUrl>();
		mm.LevelMenu = (RectTransform)Make("LevelMenu", canvas, ui: true).transform;
		mm.blocked = new Sprite("blocked");
		mm.star = Sprites("star", 5);
		// Seven buttons, Level1 to Level7, each with a "button" sprite, a child "Image" without a
		// sprite and a "Text" showing its number; Program.Status reads the first two.
		mm.lvlButton = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject b = mm.lvlButton[i] = Make("Level" + (i + 1), mm.LevelMenu, ui: true);
			b.AddComponent<Image>().sprite = new Sprite("button");
			Make("Image", b.transform, ui: true).AddComponent<Image>();
			Label("Text", b.transform, (i + 1).ToString());
		}
		Text loading = Label("textLoading", canvas, "LOADING...");
		// Hidden at start; Status prints the Text's enabled flag as shown or hidden.
		loading.enabled = false;
		mm.textLoading = loading.gameObject;
		mm.playerInfo.LevelMax = 7;
	}

	/// <summary>
	/// pmax is 0 unless given; the three evolve bars on the win screen use 100.
	/// </summary>
	static Bar NewBar(string name, Transform parent, int max = 0)
	{
		var bar = Make(name, parent, ui: true).AddComponent<Bar>();
		bar.BarIndicator = Make("BarIndicator", bar.transform, ui: true);
		bar.BarIndicator.AddComponent<Image>();
		bar.BarBack = Make("BarBack", bar.transform, ui: true);
		bar.barColor = new Color(1, 1, 1, 1);
		bar.pmax = max;
		return bar;
	}

	/// <summary>
	/// A root object with a tag and a Collider, so Engine.Trigger accepts it as one side of a
	/// contact.
	/// </summary>
	static GameObject Trigger(string name, string tag, float x, float y, float z)
	{
		var g = Make(name, null, x, y, z);
		g.tag = tag;
		g.AddComponent<Collider>();
		return g;
	}

	static void BuildGame()
	{
		// GameManager and PlayerController share one object named "GameManager", which is how
		// Program finds both.
		GameObject manager = Make("GameManager");
		var gm = manager.AddComponent<GameManager>();
		var pc = manager.AddComponent<PlayerController>();

		GameObject player = Make("Player", null, 0, 41, 0);
		player.AddComponent<Rigidbody>();
		Make("BearPlayer", player.transform).AddComponent<Animation>();
		pc.trJump = Make("trJump", player.transform, 0, 3, 2).transform;
		pc.trCenter = Make("trCenter", player.transform, 0, 1, 0).transform;
		// The front trigger, tagged "playercat", is the default other side of Program's touch
		// command.
		GameObject front = Make("trForward", player.transform, 0, 1, 2);
		front.tag = "playercat";
		front.AddComponent<Collider>();
		pc.PTC = front.AddComponent<PlayerTriggerCollider>();
		pc.trForward = front.transform;
		pc.player = gm.PL = player;
		pc.L1TR = Make("L1TR", null, 0, 41, 0).transform;
		pc.L2TR = Make("L2TR", null, 10, 41, 0).transform;
		Make("_PolarBearBots");
		Make("Camera", null, 0, 50, -10);

		Transform canvas = Make("Canvas", ui: true).transform;
		gm.screenGame = Make("screenGame", canvas, ui: true);
		Transform hud = gm.screenGame.transform;
		pc.barHealth = NewBar("BarHealth", hud);
		pc.barEnergy = NewBar("BarEnergy", hud);
		pc.barFood = NewBar("BarFood", hud);
		NewBar("BarOO", hud);
		pc.counterXP = Label("counterXP", hud);
		pc.counterLEVEL = Label("counterLEVEL", hud);
		pc.textmission = Label("textmission", hud).gameObject;
		pc.TEXTMISS = Label("TEXTMISS", hud);
		pc.btnFood = Make("btnFood", hud, ui: true);
		pc.swimBtn = Make("swimBtn", hud, ui: true);
		pc.btnFood.SetActive(false);
		pc.swimBtn.SetActive(false);
		Make("btnMis", hud, ui: true);
		Make("GameMenu", hud, ui: true);
		Make("SingleJoyBack").AddComponent<GUITexture>();
		// Both red overlays start with an Image alpha of 0, while FadeRed's own colour has alpha
		// 1; Status prints the Image's alpha.
		foreach (string name in new[] { "FadeRed", "FadeRedOO" })
		{
			GameObject fade = Make(name, canvas, ui: true);
			fade.AddComponent<Image>().color = new Color(1, 0, 0, 0);
			var f = fade.AddComponent<FadeRed>();
			f.color = new Color(1, 0, 0, 1);
			f.intensity = 0.5f;
			f.speed = 1;
		}

		gm.screenPause = Make("screenPause", canvas, ui: true);
		gm.screenWin = Make("screenWin", canvas, ui: true);
		Make("Image", gm.screenWin.transform, ui: true).AddComponent<Image>();
		pc.winXP = Label("winXP", gm.screenWin.transform);
		pc.evolveXP = Label("evolveXP", gm.screenWin.transform);
		pc.barHealthE = NewBar("BarHealthE", gm.screenWin.transform, 100);
		pc.barEnergyE = NewBar("BarEnergyE", gm.screenWin.transform, 100);
		pc.barFoodE = NewBar("BarFoodE", gm.screenWin.transform, 100);
		gm.screenLose = Make("screenLose", canvas, ui: true);
		var showHide = Make("ShowHide", canvas, ui: true).AddComponent<ShowHide>();
		showHide.menu = new[] { gm.screenPause, gm.screenWin, gm.screenLose };
		showHide.btn1 = Make("btnRestart", canvas, ui: true);
		showHide.btn2 = Make("btnMenu", canvas, ui: true);
		// These objects are switched off during the build, when Engine.Activated does nothing, so
		// they are not woken until something later activates them.
		foreach (var screen in new[] { gm.screenPause, gm.screenWin, gm.screenLose, showHide.btn1, showHide.btn2 })
			screen.SetActive(false);
		Make("JoyStick", canvas, 5, 5, 0, true).AddComponent<CreateOnAwake>();
		pc.tutorials = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			pc.tutorials[i] = Make("tutorial" + i, canvas, ui: true);
			pc.tutorials[i].AddComponent<TutorSc>();
			pc.tutorials[i].SetActive(false);
		}
		gm.star = Sprites("star", 4);
		pc.SPRITEMISS = Sprites("mission", 8);
		gm.gameURL = "https://example.com/more-games";
		// One chained assignment sets all three maxima to 100.
		pc.healthMax = pc.energyMax = pc.foodMax = 100;
		pc.turnSpeed = 2;
		pc.attackSpeed = 10;
		pc.jumpSpeed = 10;

		// The land spawner stands at (0, 41, 100) and the water spawner at (0, 30, -100).
		foreach (var (name, y) in new[] { ("LandSpawner", 41f), ("WaterSpawner", 30f) })
		{
			GameObject spawner = Make(name, null, 0, y, name == "LandSpawner" ? 100 : -100);
			spawner.AddComponent<SpawnBot>();
			spawner.AddComponent<MeshRenderer>();
			spawner.AddComponent<MeshFilter>();
		}
		// Instantiate names the copy "BotWolf(Clone)"; renaming it makes the status line read
		// "BotWolf". It is woken by LoadScene's pass after the builder, along with the other
		// active objects.
		var wolf = (GameObject)Object.Instantiate(Resources.Load("BotWolf"), new Vector3(60, 41, 0), Quaternion.identity);
		wolf.name = "BotWolf";
		var lod = Make("LOD", player.transform).AddComponent<optimizeLOD>();
		lod.on = true;
		lod.dist = 150;
		Make("Snow").AddComponent<follow>().tr = player.transform;

		// The car sits at (50, 41, 50) with its zone 10 units nearer on z; carm holds the CarBody,
		// whose renderer flag Status prints.
		GameObject car = Trigger("Car", "car", 50, 41, 50);
		Make("CarBody", car.transform).AddComponent<MeshRenderer>();
		var zone = Trigger("CarZone", "Untagged", 50, 41, 40).AddComponent<CarTrigger>();
		zone.car = car;
		zone.carm = new[] { car.transform.Find("CarBody").gameObject };
		// A crate with a Collider and a Rigidbody; Status prints its velocity.
		Trigger("Crate", "Untagged", -20, 41, 20).AddComponent<RotateOnTriggerEnter>().gameObject.AddComponent<Rigidbody>();
		Trigger("Border", "botBorder", 0, 41, 60);
		foreach (string sound in new[] { "soundPunch1", "soundDamage", "soundDamage2", "soundDamage3", "soundJump", "soundEat", "soundWin", "soundCoin", "soundDie",
			"soundAttackStag", "soundAttackWolf", "soundAttackFox", "soundDieStag", "soundDieFox", "soundDieWolf", "soundDiePolar" })
			Make(sound).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Tagged "dino" so Status lists the clones. The indicator's botc and its ten full and ten
	/// empty markers point inside the prefab; Instantiate remaps such fields, so a clone's
	/// indicator points at its own BotController and markers.
	/// </summary>
	static GameObject Animal(string name, int health, float speed, bool agressive)
	{
		GameObject g = Make(name);
		g.tag = "dino";
		var bot = g.AddComponent<BotController>();
		g.AddComponent<Animation>();
		g.AddComponent<Collider>();
		bot.healthMax = health;
		bot.speedDino = speed;
		bot.distToFollow = 40;
		bot.distToAttack = 4;
		bot.agressive = agressive;
		bot.heddog = Make("heddog", g.transform, 0, 1, 1.5f);
		var hi = Make("HealthIndicator", g.transform, 0, 3, 0).AddComponent<HealthIndicator>();
		hi.botc = bot;
		hi.ind = new GameObject[10];
		hi.indb = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			hi.ind[i] = Make("full" + i, hi.transform);
			hi.indb[i] = Make("empty" + i, hi.transform);
		}
		return g;
	}

	/// <summary>
	/// Tagged "food", with health 1 and no HealthIndicator; heddog is the child "Fish", which holds
	/// the animated model.
	/// </summary>
	static GameObject Fish()
	{
		GameObject g = Make("BotFish");
		g.tag = "food";
		var bot = g.AddComponent<BotController>();
		g.AddComponent<Collider>();
		bot.healthMax = 1;
		bot.speedDino = 1;
		bot.heddog = Make("Fish", g.transform);
		Make("FishModel", bot.heddog.transform).AddComponent<Animation>();
		return g;
	}
}
