// Stand-in for the Unity engine's UI (not Unity's code): images and texts keep what they show.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Stand-in for the Unity engine: empty, the scripts only name its namespace.</summary>
	public static class SceneManager { }
}
