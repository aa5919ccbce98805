// Stand-in for Unity's UI, events and scene management (UnityEngine.UI, .Events, .SceneManagement):
// only what the game's scripts call. Not the engine: nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		event UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// Scenes are not written: the host registers a builder for each name. A load takes effect at the
	// end of the frame: the old scene's objects go and the builder runs.
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string active = "";
		static AsyncOperation next;

		// The host's part.
		public static void Register(string sceneName, Action build) => builders[sceneName] = build;
		public static Scene GetActiveScene() => new Scene { name = active };
		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
		// The switch waits while allowSceneActivation is false.
		public static AsyncOperation LoadSceneAsync(string sceneName) => next = new AsyncOperation { scene = sceneName };

		internal static void Switch()
		{
			if (next == null || !next.allowSceneActivation) return;
			active = next.scene;
			next = null;
			PlayerLoop.scene.Clear();
			builders[active]();
		}

		internal static void Reset()
		{
			active = "";
			next = null;
		}
	}
}
