// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs, with the few
// calls a host program needs to drive it: scenes and prefabs by name, a frame at a time, button
// presses and trigger contacts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static bool building;

		/// <summary>The name of the scene loaded last.</summary>
		public static string Scene { get; private set; }

		/// <summary>The builder makes the scene's objects and sets their fields; no script runs meanwhile.</summary>
		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		/// <summary>Takes the object out of the scene, for Resources.Load under its name.</summary>
		public static void RegisterPrefab(GameObject prefab)
		{
			foreach (var g in Tree(prefab))
			{
				g.prefab = true;
				objects.Remove(g);
			}
			prefabs[prefab.name] = prefab;
		}

		/// <summary>Destroys every object of the scene, builds the named one, then runs Awake and
		/// OnEnable for its active objects.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (var g in objects.ToArray()) MarkDestroyed(g);
			doomed.Clear();
			Scene = name;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (var g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy) Wake(g);
		}

		/// <summary>One frame: Start for the scripts that have not started, then Update for all,
		/// then what was destroyed goes and a requested scene loads.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.frameCount++;
			var scripts = new List<MonoBehaviour>();
			foreach (var g in objects)
				foreach (var c in g.components)
					if (c is MonoBehaviour m) scripts.Add(m);
			foreach (var m in scripts)
				if (Live(m) && !m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
			foreach (var m in scripts)
				if (Live(m) && m.started) Call(m, "Update");
			EndOfFrame();
		}

		/// <summary>A button press or other input: the action, then the end of the frame.</summary>
		public static void Run(Action action)
		{
			try { action(); }
			finally { EndOfFrame(); }
		}

		/// <summary>A trigger contact between two objects with colliders begins (enter) or ends:
		/// the scripts of each are told of the other's collider.</summary>
		public static void Trigger(GameObject a, GameObject b, bool enter) => Run(() =>
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null || !a.activeInHierarchy || !b.activeInHierarchy) return;
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			foreach (var (self, other) in new[] { (a, cb), (b, ca) })
				foreach (var c in self.components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed) Call(m, message, other);
		});

		static bool Live(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

		static void Call(MonoBehaviour m, string name, params object[] args)
		{
			var key = (m.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(m, args); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		/// <summary>Awake, once, then OnEnable, for each script of the object.</summary>
		static void Wake(GameObject g)
		{
			foreach (var c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour m) || m.destroyed) continue;
				if (!m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
				if (m.enabled) Call(m, "OnEnable");
			}
		}

		internal static void Activated(GameObject g)
		{
			if (building || g.prefab || g.destroyed) return;
			foreach (var d in Tree(g))
				if (d.activeInHierarchy) Wake(d);
		}

		static List<GameObject> Tree(GameObject root)
		{
			var all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (var child in all[i].transform.children) all.Add(child.gameObject);
			return all;
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj.destroyed) doomed.Add(obj);
		}

		static void EndOfFrame()
		{
			foreach (var obj in doomed.ToArray())
			{
				if (obj is GameObject g)
				{
					g.transform.parent?.children.Remove(g.transform);
					MarkDestroyed(g);
				}
				else if (obj is Component c)
				{
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
			doomed.Clear();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static void MarkDestroyed(GameObject root)
		{
			foreach (var g in Tree(root))
			{
				g.destroyed = true;
				foreach (var c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
		}

		/// <summary>Instantiate: copies the object with its children and each component's fields; a
		/// field that points inside the original points at the copy's counterpart.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component source)
					for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
						if (t != typeof(Transform))
							foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
								f.SetValue(pair.Value, Remap(f.GetValue(source), map));
			Activated(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
			for (int i = 1; i < source.components.Count; i++)
			{
				var c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
				copy.Attach(c);
				map[source.components[i]] = c;
			}
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var child in source.transform.children)
			{
				GameObject c = CopyTree(child.gameObject, map);
				c.transform.parentTransform = copy.transform;
				copy.transform.children.Add(c.transform);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object inside)) return inside;
			if (value is Object[] array)
			{
				var copy = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy[i] = (Object)Remap(array[i], map);
				return copy;
			}
			return value;
		}
	}
}
