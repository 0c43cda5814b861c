// Stand-in for the Unity engine: Time, Debug, Input, Screen, Application, PlayerPrefs, SystemInfo,
// scenes, Resources and the editor attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public const float frame = 1f / 30f;
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		public static float deltaTime
		{
			// Every frame lasts a fixed 1/30 s of game time, so deltaTime is about 0.0333 ×
			// timeScale (0.0167 at 0.5), not the measured frame length Unity gives.
			get { return frame * timeScale; }
		}

		public static float timeSinceLevelLoad
		{
			get { return time - levelLoaded; }
		}

		internal static float levelLoaded;

		internal static void Advance()
		{
			frameCount++;
			time += deltaTime;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			time = 0f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		/// <summary>Where the log goes; the host and tests may point it elsewhere.</summary>
		public static Action<string> sink = Console.WriteLine;

		public static void Log(object message)
		{
			sink("[log] " + message);
		}

		public static void LogError(object message)
		{
			sink("[error] " + message);
		}

		public static void LogException(Exception e)
		{
			sink("[exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		/// <summary>
		/// Draws nothing here; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b)
		{
		}
	}

	public enum KeyCode
	{
		E, G, I, K, L, Q, R, Z,
		Space
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> released = new HashSet<string>();
		static readonly HashSet<string> wasHeld = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		/// <summary>Host: hold a key (a KeyCode name) or a button (such as Fire1) for the next frame.</summary>
		public static void Press(string key)
		{
			held.Add(key);
		}

		internal static void EndFrame()
		{
			released.Clear();
			released.UnionWith(held);
			wasHeld.Clear();
			wasHeld.UnionWith(held);
			held.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			released.Clear();
			wasHeld.Clear();
			axes.Clear();
		}

		public static bool GetKey(KeyCode k) { return held.Contains(k.ToString()); }
		/// <summary>
		/// True on every frame the key is held, just like GetKey here, while Unity's GetKeyDown is
		/// true only in the frame it goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return held.Contains(k.ToString()); }
		public static bool GetKeyUp(KeyCode k) { return released.Contains(k.ToString()) && !held.Contains(k.ToString()); }
		public static bool GetMouseButtonDown(int i) { return held.Contains("Mouse" + i); }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum SystemLanguage
	{
		English,
		Vietnamese
	}

	public static class Application
	{
		public static int targetFrameRate = 30;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>The host runs the game as a built player, never inside the Unity editor.</summary>
		public static bool isEditor
		{
			get { return false; }
		}

		public static string loadedLevelName
		{
			get { return SceneManagement.SceneManager.GetActiveScene().name; }
		}

		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		public static void OpenURL(string url)
		{
			// Only prints the address; Unity opens it.
			Console.WriteLine("[open url] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			PlayerPrefs.Save();
			Engine.quitRequested = true;
		}

		public static void CaptureScreenshot(string file, int superSize)
		{
			// superSize is ignored here.
			CaptureScreenshot(file);
		}

		public static void CaptureScreenshot(string file)
		{
			// Writes the bytes from Texture2D.BlankPng instead of a capture of the screen as Unity
			// does.
			File.WriteAllBytes(file, Texture2D.BlankPng());
			Console.WriteLine("[screenshot] " + file);
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get { return Environment.GetEnvironmentVariable("DEVICE_ID") ?? Environment.MachineName; }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.json"; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
					Load();
				return values;
			}
		}

		/// <summary>Reads the file again (the host's start; tests after changing PLAYERPREFS).</summary>
		public static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath))
				return;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
				foreach (JsonProperty p in doc.RootElement.EnumerateObject())
				{
					if (p.Value.ValueKind == JsonValueKind.String)
						values[p.Name] = p.Value.GetString();
					else if (p.Value.TryGetInt32(out int i) && !p.Value.GetRawText().Contains("."))
						values[p.Name] = i;
					else
						values[p.Name] = (float)p.Value.GetDouble();
				}
		}

		public static void Save()
		{
			// A whole float is written with ".0" (a decimal of scale 1), so Load reads it back as a float.
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values.ToDictionary(p => p.Key, p => p.Value is float f && f == Math.Floor(f) ? (object)((decimal)f * 1.0m) : p.Value)));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static string GetString(string key) { return GetString(key, ""); }

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.LoadPrefab(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			Object o = Engine.LoadPrefab(path);
			if (o is GameObject go && typeof(Component).IsAssignableFrom(typeof(T)))
				return go.GetComponent<T>();
			return o as T;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is dropped, so AddComponent here adds no required component, unlike Unity.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene()
		{
			return active;
		}

		public static void LoadScene(int buildIndex)
		{
			Engine.RequestLoad(buildIndex, null);
		}

		public static void LoadScene(string sceneName)
		{
			Engine.RequestLoad(sceneName, null);
		}

		public static AsyncOperation LoadSceneAsync(int buildIndex)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(buildIndex, op);
			return op;
		}
	}

	public struct Scene
	{
		public string name { get; set; }
		public int buildIndex { get; set; }
	}
}
