// Stand-in for the rest of Unity's engine (UnityEngine) that the game's scripts call: physics as
// axis-aligned boxes, input that the host sets, sound and animation state, materials and textures,
// resources, and the attributes. Not the engine: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// An axis-aligned box of the given size around its transform.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		// Where along direction the ray enters the box; a ray that starts inside does not hit it.
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			var center = transform.position;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float low = center[i] - size[i] / 2 - origin[i], high = low + size[i];
				if (direction[i] == 0)
				{
					if (low > 0 || high < 0) return float.PositiveInfinity;
					continue;
				}
				float t1 = low / direction[i], t2 = high / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : float.PositiveInfinity;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.PositiveInfinity;
			foreach (var c in Object.FindObjectsOfType<Collider>())
			{
				float t = c.Enter(origin, direction);
				if (t < nearest)
				{
					nearest = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Linecast(Vector3 start, Vector3 end) => Object.FindObjectsOfType<Collider>().Any(c => c.Enter(start, end - start) <= 1);
	}

	// Moves by its velocity each fixed step of 0.02 s.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		void FixedUpdate() => transform.position += velocity * 0.02f;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		static HashSet<string> before = new HashSet<string>();

		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
		public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !before.Contains(buttonName);
		public static float GetAxis(string axisName) => held.GetValueOrDefault(axisName);

		// The host's part: what the player holds, a button or an axis; 0 releases it.
		public static void Set(string name, float value) => held[name] = value;
		internal static void EndFrame() => before = held.Where(k => k.Value != 0).Select(k => k.Key).ToHashSet();
		internal static void Reset()
		{
			held.Clear();
			before.Clear();
		}
	}

	public class Animator : Behaviour
	{
		// The host's part: the parameters as set.
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		float _volume = 1;
		public AudioClip clip;
		public float pitch = 1, time;
		public bool isPlaying { get; private set; }
		public float volume { get => _volume; set => _volume = Mathf.Clamp(value, 0, 1); }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) => isPlaying = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class RenderTexture : Texture { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Takes the PNG's width and height from its header; the pixels are not kept.
		public bool LoadImage(byte[] data)
		{
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		// The host's part: the colours as set.
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color value) => colors[name] = value;
	}

	public class MeshRenderer : Component
	{
		public Material[] materials;
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool allowSceneActivation = true;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) => assets.GetValueOrDefault(path);

		// The host's part: an asset under that path, the same one each load; a GameObject leaves the scene.
		public static void Add(string path, Object asset)
		{
			assets[path] = asset;
			if (asset is GameObject g) PlayerLoop.Remove(g);
		}
	}

	public static class Application
	{
		// The host's part: told when the game quits.
		public static event Action quitting;
		public static void Quit() => quitting?.Invoke();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
