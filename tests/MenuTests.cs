/*
 * Exercises the menu scene: level buttons built from the saved LevelEnded and per-level star
 * prefs, panel switching by x position, which levels may load, the survival and game mode choices,
 * and links. Scene changes wait for the press to end, so tests step a frame before reading the
 * next scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Level numbers are 1-based; Stars reads the sprite of the button's "Image" child, Button the
	/// button's own sprite.
	/// </summary>
	static string Stars(int level) => Mm.lvlButton[level - 1].transform.Find("Image").GetComponent<Image>().sprite.name;
	static string Button(int level) => Mm.lvlButton[level - 1].GetComponent<Image>().sprite.name;

	[Fact]
	public void MenuOpensWithStarsOpenAndLockedLevels()
	{
		PlayerPrefs.SetInt("LevelEnded", 2);
		PlayerPrefs.SetInt("lvl1", 3);
		PlayerPrefs.SetInt("lvl2", 1);
		Load("menu");
		Assert.Equal(0, Mm.MainMenu.anchoredPosition.x);
		Assert.Equal(10000, Mm.LevelMenu.anchoredPosition.x);
		// With LevelEnded 2, level 3 is open without stars (star0, "button") while level 4 shows
		// star4, the "blocked" sprite and a hidden caption.
		Assert.Equal(new[] { "star3", "star1", "star0", "star4" }, new[] { Stars(1), Stars(2), Stars(3), Stars(4) });
		Assert.Equal("button", Button(3));
		Assert.Equal("blocked", Button(4));
		Assert.False(Mm.lvlButton[3].transform.Find("Text").GetComponent<Text>().enabled);

		// param_level opens the level panel instead of the main one and is reset to 0 once read.
		PlayerPrefs.SetInt("param_level", 1);
		Load("menu");
		Assert.Equal(0, Mm.LevelMenu.anchoredPosition.x);
		Assert.Equal(10000, Mm.MainMenu.anchoredPosition.x);
		Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
	}

	[Fact]
	public void PanelsSwitch()
	{
		Load("menu");
		Press(() => Mm.ShowPanel(Mm.LevelMenu));
		Assert.Equal(0, Mm.LevelMenu.anchoredPosition.x);
		Press(() => Mm.HidePanel(Mm.LevelMenu));
		Assert.Equal(10000, Mm.LevelMenu.anchoredPosition.x);
	}

	[Fact]
	public void OnlyAnOpenLevelLoads()
	{
		PlayerPrefs.SetInt("LevelEnded", 7);
		Load("menu");
		// Neither 9 nor 8 may load with LevelEnded 7: the scene stays and LevelCurrent is never
		// saved.
		Press(() => Mm.LoadLevel(9));
		Press(() => Mm.LoadLevel(8));
		Assert.Equal("menu", Engine.Scene);
		Assert.False(PlayerPrefs.HasKey("LevelCurrent"));

		PlayerPrefs.SetInt("LevelEnded", 0);
		Load("menu");
		Press(() => Mm.LoadLevel(2));
		Assert.Equal("menu", Engine.Scene);
		// Called outside Press so the loading text and saved LevelCurrent can be read while still
		// in the menu; the scene switches on the next step.
		Mm.LoadLevel(1);
		Assert.True(Mm.textLoading.GetComponent<Text>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCurrent"));
		Engine.Step(1 / 30f);
		Assert.Equal("game", Engine.Scene);
	}

	[Fact]
	public void SurvivalLoadsLevelEight()
	{
		Load("menu");
		Press(() => Mm.LoadSurvival());
		Engine.Step(1 / 30f);
		Assert.Equal(8, Gm.playerInfo.LevelCurrent);
		Assert.Equal("YOU MUST SURVIVE!", Pc.TEXTMISS.text);
		Assert.Null(GameObject.Find("btnMis"));
	}

	[Fact]
	public void GameModeIsSavedWithTheLevelChoice()
	{
		Load("menu");
		Press(() => Mm.SetGameMode(2));
		Press(() => Mm.LoadLevel(1));
		Assert.Equal(2, PlayerPrefs.GetInt("GAMEMODE"));
	}

	[Fact]
	public void LinksOpenFromMenuButtonAndGame()
	{
		var output = new StringWriter();
		TextWriter console = System.Console.Out;
		// OpenURL prints "open URL: " and the address, so the console is captured and restored in
		// finally.
		System.Console.SetOut(output);
		try
		{
			Load("menu");
			Press(() => Mm.OpenGameURL("https://menu.test"));
			Press(() => GameObject.Find("btnMore").GetComponent<BtnUrl>().OpenGameURL("https://button.test"));
			Game(2);
			Press(() => Gm.OpenGameURL(Gm.gameURL));
		}
		finally { System.Console.SetOut(console); }
		Assert.Contains("open URL: https://menu.test", output.ToString());
		Assert.Contains("open URL: https://button.test", output.ToString());
		Assert.Contains("open URL: https://example.com/more-games", output.ToString());
	}
}
