// The Unity player's part: loads the menu, then turns each typed line into a button press, a
// joystick move or frames of time, and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
	static GameManager Gm => GameObject.Find("GameManager").GetComponent<GameManager>();
	static PlayerController Pc => GameObject.Find("GameManager").GetComponent<PlayerController>();
	static MenuManager Mm => GameObject.Find("MenuManager").GetComponent<MenuManager>();

	static readonly Dictionary<string, Action<string[]>> menu = new Dictionary<string, Action<string[]>>
	{
		["levels"] = a => Mm.ShowPanel(Mm.LevelMenu),
		["main"] = a => Mm.HidePanel(Mm.LevelMenu),
		["mode"] = a => Mm.SetGameMode(int.Parse(a[1])),
		["level"] = a => Mm.LoadLevel(int.Parse(a[1])),
		["survival"] = a => Mm.LoadSurvival(),
		["url"] = a => GameObject.Find("btnMore").GetComponent<BtnUrl>().OpenGameURL(a[1]),
	};

	static readonly Dictionary<string, Action<string[]>> game = new Dictionary<string, Action<string[]>>
	{
		["joy"] = a => Gm.SetJoy(new Vector2(F(a[1]), F(a[2]))),
		["attack"] = a => Pc.PlayerAttack(),
		["jump"] = a => Pc.PlayerJump(),
		["eat"] = a => Pc.PlayerFood(),
		["swim"] = a => Pc.SwimSet(a[1] == "on"),
		["state"] = a => Gm.ChangeState(a[1]),
		["buy"] = a => Pc.BuyXP(a[1]),
		["restart"] = a => Gm.LevelRestart(),
		["next"] = a => Gm.LevelNext(),
		["menu"] = a => Gm.LoadMenu(),
		["menulevels"] = a => Gm.LoadMenulLevel(),
		["url"] = a => Gm.OpenGameURL(a[1]),
		["goto"] = a => Pc.player.transform.position = new Vector3(F(a[1]), F(a[2]), F(a[3])),
	};

	static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

	static void Touch(string[] a, bool enter) =>
		Engine.Trigger(Named(a[1]), a.Length > 2 ? Named(a[2]) : Pc.PTC.gameObject, enter);

	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("menu");
		Engine.Step(1 / 30f);
		Console.WriteLine("menu loaded; type a command (status, wait S, quit, ...)");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			List<string> before = Status();
			GameObject scene = GameObject.Find(Engine.Scene == "menu" ? "MenuManager" : "GameManager");
			try
			{
				var table = Engine.Scene == "menu" ? menu : game;
				if (a[0] == "status") before.Clear();
				else if (a[0] == "wait") for (int i = (int)Math.Round(F(a[1]) * 30); i > 0; i--) Engine.Step(1 / 30f);
				else if (a[0] == "touch" || a[0] == "leave") Touch(a, a[0] == "touch");
				else if (table.TryGetValue(a[0], out var command)) Engine.Run(() => command(a));
				else throw new ArgumentException("unknown command in the " + Engine.Scene + " scene: " + a[0]);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
				continue;
			}
			if (scene == null) Engine.Step(1 / 30f); // a new scene shows its first frame
			var changed = Status().Except(before).ToList();
			Console.WriteLine(changed.Count == 0 ? "(nothing changed)" : string.Join(Environment.NewLine, changed));
		}
	}

	static string Shown(params GameObject[] objects) => string.Join(" ", objects.Where(g => g.activeInHierarchy).Select(g => g.name));

	/// <summary>What the player sees, a line a thing.</summary>
	static List<string> Status()
	{
		var s = new List<string> { "scene: " + Engine.Scene };
		if (Engine.Scene == "menu")
		{
			MenuManager mm = Mm;
			s.Add("panel: " + (mm.LevelMenu.anchoredPosition.x == 0 ? "levels" : "main"));
			s.Add("loading text: " + (mm.textLoading.GetComponent<Text>().enabled ? "shown" : "hidden"));
			for (int i = 0; i < mm.lvlButton.Length; i++)
			{
				var b = mm.lvlButton[i].transform;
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
		s.Add("killed: wolf " + pc.counterWolf + ", fox " + pc.counterFox + ", stag " + pc.counterStag + ", fish " + pc.counterFish);
		s.Add("shown: " + Shown(gm.screenGame, gm.screenPause, gm.screenWin, gm.screenLose, pc.btnFood, pc.swimBtn,
			buttons.btn1, buttons.btn2) + " " + Shown(pc.tutorials));
		if (gm.screenWin.activeSelf) s.Add("win: " + pc.winXP.text + ", stars " + gm.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
		s.Add("bear at " + pc.player.transform.position);
		foreach (var g in GameObject.FindGameObjectsWithTag("dino").Concat(GameObject.FindGameObjectsWithTag("food")))
			s.Add(g.name + ": health " + g.GetComponent<BotController>().healthCurrent + " at " + g.transform.position);
		return s;
	}
}
