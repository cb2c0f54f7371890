// Runs the game as the host does: its scenes, frames of 1/30 s, button presses and contacts.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	/// <summary>
	/// xUnit builds a fresh instance per test, so this resets the prefs and timeScale, which both
	/// outlive scene loads, and fixes the random seed.
	/// </summary>
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Random.InitState(7);
		Scenes.Register();
	}

	/// <summary>
	/// Gm and Pc are two components of one "GameManager" object, looked up on each use so they
	/// follow the current scene.
	/// </summary>
	protected static GameManager Gm => GameObject.Find("GameManager").GetComponent<GameManager>();
	protected static PlayerController Pc => GameObject.Find("GameManager").GetComponent<PlayerController>();
	protected static MenuManager Mm => GameObject.Find("MenuManager").GetComponent<MenuManager>();
	protected static GameObject Bear => Pc.player;

	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Step(1 / 30f);
	}

	protected static void Game(int level)
	{
		PlayerPrefs.SetInt("LevelCurrent", level);
		Load("game");
	}

	protected static void Wait(float seconds)
	{
		// Frames are rounded: Wait(0.5f) runs 15 steps, Wait(0.1f) 3.
		for (int i = (int)System.Math.Round(seconds * 30); i > 0; i--) Engine.Step(1 / 30f);
	}

	protected static void Press(System.Action button) => Engine.Run(button);

	/// <summary>
	/// Without a second object, the contact is with Pc.PTC's object.
	/// </summary>
	protected static void Touch(GameObject a, GameObject b = null) => Engine.Trigger(a, b ?? Pc.PTC.gameObject, true);

	protected static GameObject Spawn(string prefab, Vector3 at)
	{
		var g = (GameObject)Object.Instantiate(Resources.Load(prefab), at, Quaternion.identity);
		g.name = prefab;
		return g;
	}

	protected static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.01f, expected + 0.01f);
}
