// The Unity player's part: loads the menu, then turns each typed line into a button press, a
// joystick move or frames of time, and prints what changed and what went away.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// F reads numbers with the invariant culture, so "0.5" parses the same under any system
	/// locale; text that is not a number throws a FormatException, which the command loop prints as
	/// an error.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
	/// <summary>
	/// N prints at most two decimals and drops trailing zeros: 1 prints as "1", 0.5 as "0.5" and
	/// 0.456 as "0.46".
	/// </summary>
	static string N(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
	/// <summary>
	/// Gm, Pc and Mm look their object up again on every use, so they follow the objects of
	/// whichever scene is loaded; GameObject.Find sees only active objects and gives null
	/// otherwise, and calling GetComponent on that null throws.
	/// </summary>
	static GameManager Gm => GameObject.Find("GameManager").GetComponent<GameManager>();
	static PlayerController Pc => GameObject.Find("GameManager").GetComponent<PlayerController>();
	static MenuManager Mm => GameObject.Find("MenuManager").GetComponent<MenuManager>();

	/// <summary>
	/// Commands for the menu scene; a holds the typed words, with the command at a[0], so a missing
	/// argument throws IndexOutOfRangeException.
	/// </summary>
	static readonly Dictionary<string, Action<string[]>> menu = new Dictionary<string, Action<string[]>>
	{
		["levels"] = a => Mm.ShowPanel(Mm.LevelMenu),
		["main"] = a => Mm.HidePanel(Mm.LevelMenu),
		["mode"] = a => Mm.SetGameMode(int.Parse(a[1])),
		["level"] = a => Mm.LoadLevel(int.Parse(a[1])),
		["survival"] = a => Mm.LoadSurvival(),
		["url"] = a => GameObject.Find("btnMore").GetComponent<BtnUrl>().OpenGameURL(a[1]),
	};

	/// <summary>
	/// Commands for every scene other than "menu"; for example "joy 0 1" passes the vector (0, 1).
	/// </summary>
	static readonly Dictionary<string, Action<string[]>> game = new Dictionary<string, Action<string[]>>
	{
		["joy"] = a => Gm.SetJoy(new Vector2(F(a[1]), F(a[2]))),
		["attack"] = a => Pc.PlayerAttack(),
		["jump"] = a => Pc.PlayerJump(),
		["eat"] = a => Pc.PlayerFood(),
		["swim"] = a => Pc.SwimSet(a[1] == "on"),
		["state"] = a => Gm.ChangeState(a[1]),
		// The scene's pause and resume buttons.
		["pause"] = a => { Gm.ChangeState("Pause"); Gm.screenPause.SetActive(true); },
		["resume"] = a => { Gm.screenPause.SetActive(false); Gm.ChangeState("Play"); },
		["buy"] = a => Pc.BuyXP(a[1]),
		["restart"] = a => Gm.LevelRestart(),
		["next"] = a => Gm.LevelNext(),
		["menu"] = a => Gm.LoadMenu(),
		["menulevels"] = a => Gm.LoadMenulLevel(),
		["url"] = a => Gm.OpenGameURL(a[1]),
		["goto"] = a => Pc.player.transform.position = new Vector3(F(a[1]), F(a[2]), F(a[3])),
	};

	/// <summary>
	/// Throws instead of returning null, so a typo in a touch command reports the name; an inactive
	/// object counts as missing.
	/// </summary>
	static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	/// <summary>
	/// "touch A" or "leave A" pairs A with the player's front trigger object, and "touch A B" pairs
	/// A with B; Engine.Trigger does nothing when either side lacks a Collider or is inactive.
	/// </summary>
	static void Touch(string[] a, bool enter) =>
		Engine.Trigger(Named(a[1]), a.Length > 2 ? Named(a[2]) : Pc.PTC.gameObject, enter);

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("menu");
		// One frame, so the menu scripts get Start before the first command reads their state.
		Engine.Step(1 / 30f);
		Console.WriteLine("menu loaded; type a command (status, wait S, quit, ...)");
		string line;
		// Ends at end of input or at a line reading "quit", with spaces around it allowed.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// RemoveEmptyEntries makes repeated spaces harmless, and a blank line yields no words
			// and is skipped.
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			// Snapshot taken before the command; the diff below compares it with the status after.
			Lines before = Status();
			try
			{
				var table = Engine.Scene == "menu" ? menu : game;
				// "status" empties the snapshot, so every current line prints as new; "wait S"
				// runs Math.Round(S × 30) frames of 1/30 s, so "wait 2" runs 60 frames and "wait
				// 0.01" rounds to 0 and runs none.
				if (a[0] == "status") before.Clear();
				else if (a[0] == "wait") for (int i = (int)Math.Round(F(a[1]) * 30); i > 0; i--) Engine.Step(1 / 30f);
				else
				{
					// touch and leave work in both scenes, so they are checked before the table;
					// Engine.Run ends the frame after the action, so destroyed objects go and a
					// requested scene loads before the extra Step below.
					if (a[0] == "touch" || a[0] == "leave") Touch(a, a[0] == "touch");
					else if (table.TryGetValue(a[0], out var command)) Engine.Run(() => command(a));
					else throw new ArgumentException("unknown command in the " + Engine.Scene + " scene: " + a[0]);
					// The player sees a press on the frame it happens in; after a scene load, the new
					// scene's first frame.
					Engine.Step(1 / 30f);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				// Skips the diff: changes a failed command made before throwing go into the next
				// command's snapshot and are never listed.
				continue;
			}
			Lines after = Status();
			// A line of before whose thing has no match after prints as "gone"; after that, each
			// after line whose text is not among the before texts prints. A changed line with the
			// same first word prints only its new text: "health 100, ..." turning into "health 90,
			// ..." prints just the second.
			var changed = before.Where(b => !after.Any(n => n.thing.Equals(b.thing))).Select(b => "gone: " + b.line)
				.Concat(after.Select(n => n.line).Except(before.Select(b => b.line))).ToList();
			Console.WriteLine(changed.Count == 0 ? "(nothing changed)" : string.Join(Environment.NewLine, changed));
		}
	}

	/// <summary>Those shown; a destroyed one is left out.</summary>
	static IEnumerable<GameObject> Active(GameObject[] objects) => objects.Where(g => g != null && g.activeInHierarchy);

	/// <summary>How full a bar shows: its indicator's x scale.</summary>
	static string Fill(Bar bar) => N(bar.BarIndicator.transform.localScale.x);

	/// <summary>
	/// Names of the given objects that are active in the hierarchy, separated by spaces.
	/// </summary>
	static string Shown(params GameObject[] objects) => string.Join(" ", Active(objects).Select(g => g.name));

	/// <summary>Status lines, each with its thing: an animal's object, or else the line's first word. A
	/// line has gone when no line of the next status has its thing.</summary>
	class Lines : List<(object thing, string line)>
	{
		/// <summary>
		/// The thing defaults to the first word, so "panel: levels" is keyed on "panel:" and the
		/// seven level lines all share "level"; these count as gone only when no level line is
		/// left.
		/// </summary>
		public void Add(string line, object thing = null) => Add((thing ?? line.Split(' ')[0], line));
	}

	/// <summary>What the player sees, a line a thing.</summary>
	static Lines Status()
	{
		// Keyed on "scene:", so after a scene load the line is replaced rather than reported gone.
		var s = new Lines { "scene: " + Engine.Scene };
		if (Engine.Scene == "menu")
		{
			MenuManager mm = Mm;
			// Reads "levels" only when LevelMenu's anchored x is exactly 0; any other x reads
			// "main".
			s.Add("panel: " + (mm.LevelMenu.anchoredPosition.x == 0 ? "levels" : "main"));
			s.Add("loading text: " + (mm.textLoading.GetComponent<Text>().enabled ? "shown" : "hidden"));
			for (int i = 0; i < mm.lvlButton.Length; i++)
			{
				var b = mm.lvlButton[i].transform;
				// The second name is that of the child "Image"'s sprite, which may be null; ?.
				// then prints nothing.
				s.Add("level " + (i + 1) + ": " + b.GetComponent<Image>().sprite.name + ", " + b.Find("Image").GetComponent<Image>().sprite?.name);
			}
			return s;
		}
		GameManager gm = Gm;
		PlayerController pc = Pc;
		ShowHide buttons = GameObject.Find("ShowHide").GetComponent<ShowHide>();
		s.Add("state: " + gm.gameState + ", level " + gm.playerInfo.LevelCurrent + ", mission: " + pc.textmission.GetComponent<Text>().text);
		s.Add("health " + pc.healthCurrent + ", energy " + pc.energyCurrent + ", food " + pc.foodCurrent + ", air " + pc.airCurrent);
		s.Add("XP " + gm.playerInfo.XP + ", player level " + gm.playerInfo.PLEVEL);
		s.Add("killed: wolf " + pc.counterWolf + ", fox " + pc.counterFox + ", stag " + pc.counterStag + ", polar " + pc.counterPolarmen + ", fish " + pc.counterFish);
		Transform hud = gm.screenGame.transform;
		s.Add("shown: " + Shown(gm.screenGame, gm.screenPause, gm.screenWin, gm.screenLose, pc.btnFood, pc.swimBtn,
			hud.Find("btnMis").gameObject, hud.Find("GameMenu").gameObject, buttons.btn1, buttons.btn2) + " " +
			string.Join(" ", Active(pc.tutorials).Select(g => g.name + " (height " + N(g.transform.localPosition.y) + ")")));
		s.Add("bars: health " + Fill(pc.barHealth) + ", energy " + Fill(pc.barEnergy) + ", food " + Fill(pc.barFood) + ", air " + Fill(pc.barOO) +
			"; red flashes " + N(pc.FadeRed.GetComponent<Image>().color.a) + " " + N(pc.FadeRedOO.GetComponent<Image>().color.a) + "; fog " + N(RenderSettings.fogEndDistance));
		// activeSelf, so these two lines appear while the win screen is switched on and print as
		// gone once it is off.
		if (gm.screenWin.activeSelf)
		{
			s.Add("win: " + pc.winXP.text + ", stars " + gm.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
			s.Add("evolve: health " + pc.barHealthE.pcur + ", energy " + pc.barEnergyE.pcur + ", food " + pc.barFoodE.pcur + ", " + pc.evolveXP.text);
		}
		Transform bear = pc.player.transform;
		// Facing is the yaw in degrees from 0 up to 360.
		s.Add("bear at " + bear.position + ", facing " + N(bear.rotation.eulerAngles.y) + ", velocity " + pc.player.GetComponent<Rigidbody>().velocity);
		GameObject car = GameObject.Find("Car");
		s.Add("car at " + car.transform.position + ", body " + (car.transform.Find("CarBody").GetComponent<Renderer>().enabled ? "shown" : "hidden") +
			"; crate velocity " + GameObject.Find("Crate").GetComponent<Rigidbody>().velocity + "; snow at " + GameObject.Find("Snow").transform.position);
		// Land animals carry the tag "dino" and fish carry "food"; destroyed and inactive objects
		// are not found, so an animal that goes gets a "gone" line.
		foreach (var g in GameObject.FindGameObjectsWithTag("dino").Concat(GameObject.FindGameObjectsWithTag("food")))
		{
			var bot = g.GetComponent<BotController>();
			var pips = g.GetComponentInChildren<HealthIndicator>();
			// Keyed by the object, so two animals with the same name stay apart. A fish has no
			// HealthIndicator, so its pips are left out; otherwise pips counts the active "full"
			// markers.
			s.Add(g.name + ": health " + bot.healthCurrent + ", state " + bot.state + (pips == null ? "" : ", pips " + pips.ind.Count(p => p.activeSelf)) + " at " + g.transform.position, g);
		}
		return s;
	}
}
