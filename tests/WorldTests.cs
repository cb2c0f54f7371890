/*
 * Checks the world around the bear: spawners counted through the "_PolarBearBots" parent, HUD
 * bars, the red fade, health pips, tutorial and pause helpers, snow, animal culling by distance,
 * the car and crate, and how saved stats carry between scenes. Tests mostly set positions or
 * fields directly and then step frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : Play
{
	/// <summary>
	/// Only children of "_PolarBearBots" count, so animals placed in the scene with the same tag
	/// are ignored.
	/// </summary>
	static GameObject[] Spawned(string tag) =>
		GameObject.FindGameObjectsWithTag(tag).Where(g => g.transform.parent == GameObject.Find("_PolarBearBots").transform).ToArray();

	/// <summary>Whether an animal and a fish were spawned within that time, looking each frame
	/// (they wander off and are removed far from the bear).</summary>
	static (bool, bool) Seen(int seconds)
	{
		bool land = false, fish = false;
		// Runs at most seconds * 30 frames and stops early once both kinds have been seen.
		for (int i = 0; i < seconds * 30 && !(land && fish); i++)
		{
			Engine.Step(1 / 30f);
			land |= Spawned("dino").Length > 0;
			fish |= Spawned("food").Any(g => g.name == "BotFish");
		}
		return (land, fish);
	}

	[Fact]
	public void SpawnersMakeAnimalsOnLandAndFishInWater()
	{
		Game(2);
		Assert.Equal((true, true), Seen(120));
	}

	[Fact]
	public void SpawnersWaitForTheBearInRangeAndForRoom()
	{
		Game(2);
		// With the bear at (0, 41, 95), neither spawner is expected to add anything within 60
		// seconds.
		Bear.transform.position = new Vector3(0, 41, 95);
		Assert.Equal((false, false), Seen(60));

		Game(2);
		// A tagged rock and a tagged bait near the spawners are expected to stop both from
		// spawning.
		Scenes.Make("Rock", null, 0, 41, 110).tag = "dino";
		Scenes.Make("Bait", null, 0, 30, -105).tag = "food";
		Assert.Equal((false, false), Seen(60));
	}

	[Fact]
	public void HudBarsRedFlashAndHealthPips()
	{
		Game(2);
		Bar bar = Pc.barHealthE;
		// SetCurrent(30) scales the indicator to 0.3; values are clamped to 0..100.
		bar.SetCurrent(30);
		Near(0.3f, bar.BarIndicator.transform.localScale.x);
		bar.SetCurrent(150);
		Assert.Equal(100, bar.pcur);
		bar.SetCurrent(-5);
		Assert.Equal(0, bar.pcur);

		var fade = GameObject.Find("FadeRed");
		// The fade starts at alpha 0.5 and after 0.6 s, 18 frames, is clear and switched off.
		fade.GetComponent<FadeRed>().StartFade();
		Near(0.5f, fade.GetComponent<Image>().color.a);
		Wait(0.6f);
		Assert.Equal(0, fade.GetComponent<Image>().color.a);
		Assert.False(fade.GetComponent<FadeRed>().on);

		GameObject wolf = GameObject.Find("BotWolf");
		// A wolf at 9 health shows five of ten pips; the back pips are exactly the inverse.
		wolf.GetComponent<BotController>().healthCurrent = 9;
		Engine.Step(1 / 30f);
		var pips = wolf.GetComponentInChildren<HealthIndicator>();
		Assert.Equal(new[] { true, true, true, true, true, false, false, false, false, false }, pips.ind.Select(g => g.activeSelf));
		Assert.Equal(pips.ind.Select(g => !g.activeSelf), pips.indb.Select(g => g.activeSelf));
	}

	[Fact]
	public void HudHelpersShowSlidePinFollowAndCull()
	{
		Game(1);
		Press(() => Gm.ChangeState("Play"));
		var showHide = GameObject.Find("ShowHide").GetComponent<ShowHide>();
		Gm.screenPause.SetActive(true);
		Engine.Step(1 / 30f);
		Assert.True(showHide.btn1.activeSelf && showHide.btn2.activeSelf);
		Gm.screenPause.SetActive(false);
		Engine.Step(1 / 30f);
		Assert.False(showHide.btn1.activeSelf || showHide.btn2.activeSelf);

		// Tutorial 8 slides up by 7 seconds and is destroyed by 10.
		Wait(7);
		Assert.True(Pc.tutorials[8].transform.localPosition.y > 0);
		Wait(3);
		Assert.True(Pc.tutorials[8] == null);
		Assert.Equal(Vector3.zero, GameObject.Find("JoyStick").transform.localPosition);

		Assert.Equal(Bear.transform.position, GameObject.Find("Snow").transform.position);
		// Snow follows the bear, but at y 30 it is moved to y -1000.
		Bear.transform.position = new Vector3(0, 30, 0);
		Engine.Step(1 / 30f);
		Assert.Equal(-1000, GameObject.Find("Snow").transform.position.y);

		GameObject wolf = GameObject.Find("BotWolf");
		// The wolf is deactivated at 160 units from the bear and active again at 100.
		wolf.transform.position = Bear.transform.position + new Vector3(0, 0, 160);
		Engine.Step(1 / 30f);
		Assert.False(wolf.activeSelf);
		wolf.transform.position = Bear.transform.position + new Vector3(0, 0, 100);
		Engine.Step(1 / 30f);
		Assert.True(wolf.activeSelf);
	}

	[Fact]
	public void CarZoneMovesTheCarAndCrateIsPushedOnce()
	{
		Game(2);
		GameObject car = GameObject.Find("Car");
		Assert.False(car.transform.Find("CarBody").GetComponent<Renderer>().enabled);
		// Two touches of CarZone leave the car at z 52; two crate touches leave it at (0, 28, 0).
		Touch(GameObject.Find("CarZone"));
		Touch(GameObject.Find("CarZone"));
		Assert.Equal(52, car.transform.position.z);

		GameObject crate = GameObject.Find("Crate");
		Touch(crate);
		Touch(crate);
		Assert.Equal(new Vector3(0, 28, 0), crate.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void SavedStatsTakeTheirFloorsAndFoodCarriesOver()
	{
		Game(2);
		// Saving on the way to the menu lifts PHEALTH to 50 and PENERGY to 75 while PFOOD 70 is
		// kept.
		Gm.playerInfo.PHEALTH = 30;
		Gm.playerInfo.PENERGY = 60;
		Gm.playerInfo.PFOOD = 70;
		Press(() => Gm.LoadMenu());
		Assert.Equal(new[] { 50, 75, 70 }, new[] { PlayerPrefs.GetInt("PHEALTH"), PlayerPrefs.GetInt("PENERGY"), PlayerPrefs.GetInt("PFOOD") });

		PlayerPrefs.SetInt("lvl1", 1);
		Game(1);
		Press(() => Gm.ChangeState("Play"));
		// The win raises lvl1 from 1 to 3 stars, and food 80 comes into level 2 as 85.
		Pc.foodCurrent = 80;
		GameObject.Find("BotWolf").GetComponent<BotController>().healthCurrent = 0;
		Wait(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
		Press(() => Pc.BuyXP("food"));
		Press(() => Gm.LevelNext());
		Engine.Step(1 / 30f);
		Assert.Equal(new[] { 2, 85 }, new[] { Gm.playerInfo.LevelCurrent, Pc.foodCurrent });
	}
}
