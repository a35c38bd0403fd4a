// Stand-in for Unity's engine services (UnityEngine), not Unity's code: time, input, screen,
// scenes, logging, preferences, resources, audio, physics raycasts, IMGUI and GUITexture. Plain,
// with only what the game scripts, the example and the tests use; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input
	{
		internal static Vector2? click;
		public static bool GetMouseButtonDown (int button) { return button == 0 && click.HasValue; }
		public static Vector3 mousePosition { get { return click.HasValue ? new Vector3(click.Value.x, click.Value.y) : Vector3.zero; } }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	/// <summary>
	/// Scenes are not written here: the scene LoadLevel asks for is logged and comes up empty.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void LoadLevel (string name)
		{
			Debug.Log("[Application] LoadLevel " + name);
			Engine.levelToLoad = name;
			Engine.Load();
		}

		public static void Quit () { Debug.Log("[Application] Quit"); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static int GetInt (string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
	}

	/// <summary>
	/// Loads Resources/&lt;name&gt;.png as a Texture2D and .ttf as a Font from beside the game assembly.
	/// </summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			switch (Path.GetExtension(file)) {
			case ".png": return new Texture2D { name = path };
			case ".ttf": return new Font { name = path };
			default: return null;
			}
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientSkyColor;
	}

	public class Material : Object { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class ParticleSystem : Component { }
	public class ParticleEmitter : Component { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void PlayOneShot (AudioClip clip) { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// A box of the given size centred on its transform.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Camera : Behaviour
	{
		// Screen x and y are taken as world x and y, looking along z.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}

	public static class Physics
	{
		// The nearest active collider whose box the ray passes through.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit {
				collider = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>())
					.Where(c => Math.Abs(ray.origin.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(ray.origin.y - c.transform.position.y) <= c.size.y / 2)
					.OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
			return hitInfo.collider != null;
		}
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid (Vector2 screenPoint, Camera eventCamera);
	}

	/// <summary>
	/// IMGUI: rects have their origin top left. Label keeps the text it drew last.
	/// </summary>
	public static class GUI
	{
		public static string lastLabel;

		public static bool Button (Rect position, Texture2D image, GUIStyle style)
		{
			return Input.click.HasValue && position.Contains(new Vector2(Input.click.Value.x, Screen.height - Input.click.Value.y));
		}

		public static void Label (Rect position, string text, GUIStyle style) { lastLabel = text; }
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	/// <summary>
	/// Its position is a fraction of the screen, its pixelInset an offset and size in pixels.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = Color.white;

		public Rect GetScreenRect ()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
