/*
 * Drives the game scene through Play's helpers: each test loads a level with Game, acts through
 * Press, Touch, Spawn or direct field writes, advances frames with Step or Wait, then checks bars,
 * saved prefs, the game state and screens. Every test starts from the cleared prefs and the seed
 * that Play's constructor sets, so the expected numbers, such as the health of 40 that several
 * tests start from, come from one fixed run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	static GameObject Wolf => GameObject.Find("BotWolf");
	static BotController Bot(GameObject g) => g.GetComponent<BotController>();

	[Fact]
	public void LevelStartFillsBarsSetsMissionAndStartPoint()
	{
		PlayerPrefs.SetInt("PHEALTH", 60);
		PlayerPrefs.SetInt("PENERGY", 70);
		PlayerPrefs.SetInt("PFOOD", 55);
		Game(3);
		Assert.Equal(new[] { 60, 70, 55 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
		Assert.Equal("Eat 5 fish", Pc.textmission.GetComponent<Text>().text);
		Assert.Equal(Pc.L1TR.position, Bear.transform.position);
		Assert.Equal(GameManager.GameState.Play, Gm.gameState);

		Game(2);
		Assert.Equal(Pc.L2TR.position, Bear.transform.position);

		Game(1);
		Assert.Equal(GameManager.GameState.Pause, Gm.gameState);
		Assert.True(Pc.tutorials[8].activeSelf);
	}

	[Fact]
	public void SavedZeroHealthRestartsAtTwentyFiveOneLevelDown()
	{
		PlayerPrefs.SetInt("PHEALTH", 0);
		PlayerPrefs.SetInt("PLEVEL", 3);
		PlayerPrefs.SetInt("LevelCurrent", 2);
		// No frame has run yet, so this check sees PLEVEL drop from 3 to 2 before any update; the
		// bars read 25 only after the first step.
		Engine.LoadScene("game");
		Assert.Equal(2, Gm.playerInfo.PLEVEL);
		Engine.Step(1 / 30f);
		Assert.Equal(new[] { 25, 25, 25 }, new[] { Pc.barHealth.pcur, Pc.barEnergy.pcur, Pc.barFood.pcur });
		Assert.Equal(GameManager.GameState.Play, Gm.gameState);
	}

	[Fact]
	public void PauseFreezesPlayResumesUnknownStateChangesNothing()
	{
		Game(2);
		Press(() => Gm.ChangeState("Pause"));
		// Wait(7) is 210 frames; while timeScale is 0 each frame's deltaTime is zero, so food
		// stays at 40, whereas seven playing seconds below cost one point.
		Wait(7);
		Assert.Equal(40, Pc.foodCurrent);
		// An unknown state name is expected to leave both the state and timeScale as they were.
		Press(() => Gm.ChangeState("Sleep"));
		Assert.Equal(GameManager.GameState.Pause, Gm.gameState);
		Assert.Equal(0, Time.timeScale);
		Press(() => Gm.ChangeState("Play"));
		Wait(7);
		Assert.Equal(39, Pc.foodCurrent);
	}

	[Fact]
	public void JoystickMovesAndTurnsTheBearAtAnEnergySpeed()
	{
		Game(2);
		Press(() => Gm.SetJoy(new Vector2(0, 1)));
		Wait(1);
		Assert.Equal(80 / 10f + 8.5f, Pc.runSpeed);
		Assert.InRange(Bear.transform.position.z, 16f, 17f);
		Press(() => Gm.SetJoy(new Vector2(1, 0)));
		Wait(0.5f);
		Near(60, Bear.transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void AttackHurtsTheAnimalInFrontAndLunges()
	{
		Game(2);
		Touch(Wolf);
		Press(() => Pc.PlayerAttack());
		Assert.Equal(15, Bot(Wolf).healthCurrent);
		Assert.Equal(new Vector3(0, 0, 10), Bear.GetComponent<Rigidbody>().velocity);
		// A second attack at once does nothing; after Wait(1), 30 frames, a hit lands again and
		// takes the wolf from 15 to 10.
		Press(() => Pc.PlayerAttack());
		Assert.Equal(15, Bot(Wolf).healthCurrent);
		Wait(1);
		Press(() => Pc.PlayerAttack());
		Assert.Equal(10, Bot(Wolf).healthCurrent);
	}

	[Fact]
	public void EatingFoodInFrontFeedsTheBearAndCountsFish()
	{
		Game(3);
		GameObject fish = Spawn("BotFish", Bear.transform.position + new Vector3(0, 0, 3));
		Press(() => Pc.PlayerFood());
		Assert.Equal(40, Pc.healthCurrent);
		// The food button appears only after contact and a frame; eating then takes health from 40
		// to 45, counts one fish, removes it and hides the button.
		Touch(fish);
		Engine.Step(1 / 30f);
		Assert.True(Pc.btnFood.activeSelf);
		Press(() => Pc.PlayerFood());
		Engine.Step(1 / 30f);
		Assert.Equal(new[] { 45, 85, 50, 1 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Pc.counterFish });
		Assert.True(fish == null);
		Assert.False(Pc.btnFood.activeSelf);
	}

	[Fact]
	public void JumpVelocityIsSetOncePerJump()
	{
		Game(2);
		Rigidbody body = Bear.GetComponent<Rigidbody>();
		Press(() => Pc.PlayerJump());
		Engine.Step(1 / 30f);
		Assert.Equal(new Vector3(0, 21, 14), body.velocity);
		// Zeroed so a repeated jump would show: a press within half a second leaves it zero, while
		// one after a full second sets (0, 21, 14) again.
		body.velocity = Vector3.zero;
		Press(() => Pc.PlayerJump());
		Wait(0.5f);
		Assert.Equal(Vector3.zero, body.velocity);
		Wait(0.5f);
		Press(() => Pc.PlayerJump());
		Engine.Step(1 / 30f);
		Assert.Equal(new Vector3(0, 21, 14), body.velocity);
	}

	[Fact]
	public void UnderwaterAirFallsThenHealthAndLandRefills()
	{
		Game(2);
		// At y 30 the bear counts as under water: air falls to 98 in a second, the swim button
		// shows and fog closes to 100; with air at 0 a second costs 2 health.
		Press(() => Bear.transform.position = new Vector3(10, 30, 0));
		Wait(1);
		Assert.Equal(98, Pc.airCurrent);
		Assert.True(Pc.swimBtn.activeSelf);
		Assert.Equal(100, RenderSettings.fogEndDistance);
		Pc.airCurrent = 0;
		Wait(1);
		Assert.Equal(38, Pc.healthCurrent);
		Press(() => Bear.transform.position = new Vector3(10, 41, 0));
		Wait(1);
		Assert.Equal(10, Pc.airCurrent);
		Assert.False(Pc.swimBtn.activeSelf);
		Assert.Equal(140, RenderSettings.fogEndDistance);
	}

	[Fact]
	public void HungerCostsFoodThenHealthAndRestCapsEnergy()
	{
		Game(2);
		// 6.1 s rounds to 183 frames, enough for food to drop once, from 40 to 39.
		Wait(6.1f);
		Assert.Equal(39, Pc.foodCurrent);
		// With food empty, six seconds cost health instead, 40 to 39, and food stays at 0; energy
		// over the cap is cut to 100 within a frame.
		Pc.foodCurrent = 0;
		Wait(6);
		Assert.Equal(new[] { 0, 39 }, new[] { Pc.foodCurrent, Pc.healthCurrent });
		Pc.energyCurrent = 150;
		Engine.Step(1 / 30f);
		Assert.Equal(100, Pc.energyCurrent);
	}

	[Fact]
	public void KillsGiveXpAndCountersAndXpRaisesThePlayerLevel()
	{
		Game(2);
		Bot(Wolf).healthCurrent = 0;
		Engine.Step(1 / 30f);
		Assert.Equal(100, Gm.playerInfo.XP);
		Assert.Equal(1, Pc.counterWolf);
		// XP raises PLEVEL over several frames rather than at once: 2 after one frame, 6 after a
		// further second.
		Gm.playerInfo.XP = 2500;
		Engine.Step(1 / 30f);
		Assert.Equal(2, Gm.playerInfo.PLEVEL);
		Assert.Equal("2", Pc.counterLEVEL.text);
		Wait(1);
		Assert.Equal(6, Gm.playerInfo.PLEVEL);
	}

	[Fact]
	public void KillingTheWolfWinsLevelOne()
	{
		Game(1);
		// Level 1 opens paused, so Play is chosen before fighting; four attacks a second apart
		// kill the wolf.
		Press(() => Gm.ChangeState("Play"));
		Touch(Wolf);
		for (int i = 0; i < 4; i++)
		{
			Press(() => Pc.PlayerAttack());
			Wait(1);
		}
		Assert.Equal(GameManager.GameState.Win, Gm.gameState);
		Assert.True(Gm.screenWin.activeSelf);
		Assert.False(Gm.screenGame.activeSelf);
		// The win is expected to give three stars saved under lvl1, mark level 1 ended, copy the
		// health bar into barHealthE and show the XP earned.
		Assert.Equal("star3", Gm.screenWin.transform.Find("Image").GetComponent<Image>().sprite.name);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
		Assert.Equal(1, Gm.playerInfo.LevelEnded);
		Assert.Equal(Pc.barHealth.pcur, Pc.barHealthE.pcur);
		Assert.Equal("XP 100", Pc.winXP.text);
	}

	[Fact]
	public void DeathByHealthOrCarShowsTheLoseScreen()
	{
		Game(2);
		// Touching the car loses the game within one frame and saves 25 for every stat; zero
		// health below is a second route to the same screen.
		Touch(GameObject.Find("Car"));
		Engine.Step(1 / 30f);
		Assert.Equal(GameManager.GameState.Lose, Gm.gameState);
		Assert.True(Gm.screenLose.activeSelf);
		Assert.Equal(new[] { 25, 25, 25, 25 }, new[] { Pc.healthCurrent, Pc.energyCurrent, Pc.foodCurrent, Gm.playerInfo.PHEALTH });

		Game(2);
		Pc.healthCurrent = 0;
		Engine.Step(1 / 30f);
		Assert.True(Gm.screenLose.activeSelf);
	}

	[Fact]
	public void AfterAGameEachButtonLoadsItsScene()
	{
		Game(2);
		Press(() => Gm.ChangeState("Lose"));
		Press(() => Gm.LevelRestart());
		Engine.Step(1 / 30f);
		Assert.Equal(new[] { 2, 1 }, new[] { Gm.playerInfo.LevelCurrent, (int)Time.timeScale });
		Press(() => Gm.LevelNext());
		Engine.Step(1 / 30f);
		Assert.Equal(3, Gm.playerInfo.LevelCurrent);
		Press(() => Gm.LoadMenu());
		Engine.Step(1 / 30f);
		Assert.Equal(0, Mm.MainMenu.anchoredPosition.x);
		Game(2);
		Press(() => Gm.LoadMenulLevel());
		Engine.Step(1 / 30f);
		Assert.Equal(0, Mm.LevelMenu.anchoredPosition.x);
	}

	[Fact]
	public void EvolveSpendsXpOnlyWhenEnoughAndBelowMax()
	{
		Game(2);
		// WINWIN comes first; buying health then costs 50 XP, 120 to 70, and raises barHealthE and
		// PHEALTH to 45.
		Press(() => Pc.WINWIN());
		Gm.playerInfo.XP = 120;
		Press(() => Pc.BuyXP("health"));
		Assert.Equal(new[] { 70, 45, 45 }, new[] { Gm.playerInfo.XP, Pc.barHealthE.pcur, Gm.playerInfo.PHEALTH });
		// This purchase is refused, leaving XP at 70 and barFoodE at 40; with the energy bar full
		// at 100 the energy purchase is refused too.
		Press(() => Pc.BuyXP("food"));
		Assert.Equal(new[] { 70, 40 }, new[] { Gm.playerInfo.XP, Pc.barFoodE.pcur });
		Pc.barEnergyE.SetCurrent(100);
		Press(() => Pc.BuyXP("energy"));
		Assert.Equal("XP 70", Pc.evolveXP.text);
	}

	[Fact]
	public void AggressiveAnimalNearTheBearChasesAndBites()
	{
		Game(2);
		Wolf.transform.position = Bear.transform.position + new Vector3(0, 0, 20);
		Wait(15);
		Assert.InRange(Vector3.Distance(Wolf.transform.position, Bear.transform.position), 0, 7);
		Assert.True(Pc.healthCurrent < 40);
	}

	[Fact]
	public void DeadAnimalBecomesFoodBorderTurnsAndFarAnimalGoes()
	{
		Game(2);
		GameObject stag = Spawn("BotStag", Bear.transform.position + new Vector3(0, 0, 50));
		// A killed stag turns into food playing its death animation, counts once and brings XP to
		// 120; its body stays for 29 seconds and is gone by 31.
		Bot(stag).healthCurrent = 0;
		Engine.Step(1 / 30f);
		Assert.Equal("food", stag.tag);
		Assert.True(stag.GetComponent<Animation>().IsPlaying("death"));
		Assert.Equal(new[] { 1, 120 }, new[] { Pc.counterStag, Gm.playerInfo.XP });
		Wait(29);
		Assert.True(stag != null);
		Wait(2);
		Assert.True(stag == null);

		GameObject fox = Spawn("BotFox", Bear.transform.position + new Vector3(0, 0, 50));
		Touch(fox, GameObject.Find("Border"));
		Near(180, fox.transform.rotation.eulerAngles.y);
		fox.transform.position = Bear.transform.position + new Vector3(0, 0, 201);
		Engine.Step(1 / 30f);
		Assert.True(fox == null);
	}
}
