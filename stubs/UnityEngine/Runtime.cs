// Stand-in for the Unity engine (not Unity's code): time, saved settings, the log, scene loading,
// prefabs by name and the fog setting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's seconds times timeScale: zero while time is frozen.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Starts at 1 and survives a scene load.</summary>
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	/// <summary>Kept in memory for the whole run, across scene loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
	}

	public static class Application
	{
		/// <summary>The scene changes once the current frame or button press is over.</summary>
		public static void LoadLevel(string name) => Engine.pendingScene = name;

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);
	}

	public static class Resources
	{
		/// <summary>The prefab registered under that name, or null.</summary>
		public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out GameObject p) ? p : null;
	}

	public static class RenderSettings
	{
		public static float fogEndDistance = 300;
	}
}
