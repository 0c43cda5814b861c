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
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime
		{
			get { return frame * timeScale; }
		}

		public static float unscaledDeltaTime
		{
			get { return frame; }
		}

		public static float realtimeSinceStartup
		{
			get { return unscaledTime; }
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
			unscaledTime += frame;
		}

		internal static void Reset()
		{
			timeScale = 1f;
			time = 0f;
			unscaledTime = 0f;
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

		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			sink("[warning] " + message);
		}

		public static void LogError(object message)
		{
			sink("[error] " + message);
		}

		public static void LogException(Exception e)
		{
			sink("[exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		public static void DrawLine(Vector3 a, Vector3 b)
		{
		}

		public static void DrawLine(Vector3 a, Vector3 b, Color c)
		{
		}

		public static void DrawRay(Vector3 a, Vector3 d, Color c)
		{
		}
	}

	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Space, Return, Escape, Mouse0, Mouse1, Mouse2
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

		/// <summary>Host: set a virtual axis such as Horizontal.</summary>
		public static void SetAxis(string axis, float value)
		{
			axes[axis] = value;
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
		public static bool GetKeyDown(KeyCode k) { return held.Contains(k.ToString()); }
		public static bool GetKeyUp(KeyCode k) { return released.Contains(k.ToString()) && !held.Contains(k.ToString()); }
		public static bool GetKey(string k) { return held.Contains(k.ToUpperInvariant()) || held.Contains(k); }
		public static bool GetKeyDown(string k) { return GetKey(k); }
		public static bool GetButton(string b) { return held.Contains(b); }
		public static bool GetButtonDown(string b) { return held.Contains(b); }
		public static bool GetButtonUp(string b) { return released.Contains(b) && !held.Contains(b); }
		public static bool GetMouseButton(int i) { return held.Contains("Mouse" + i); }
		public static bool GetMouseButtonDown(int i) { return held.Contains("Mouse" + i); }
		public static bool GetMouseButtonUp(int i) { return released.Contains("Mouse" + i) && !held.Contains("Mouse" + i); }

		public static float GetAxis(string a)
		{
			float v;
			return axes.TryGetValue(a, out v) ? v : 0f;
		}

		public static float GetAxisRaw(string a)
		{
			return GetAxis(a);
		}

		public static int touchCount
		{
			get { return 0; }
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum SystemLanguage
	{
		English,
		Vietnamese,
		Unknown
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		WindowsEditor,
		LinuxPlayer
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int targetFrameRate = 30;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string identifier = "com.sniper.game";
		public static string version = "1.0";
		public static bool isEditor;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string persistentDataPath
		{
			get { return Directory.GetCurrentDirectory(); }
		}

		public static string loadedLevelName
		{
			get { return SceneManagement.SceneManager.GetActiveScene().name; }
		}

		public static int loadedLevel
		{
			get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; }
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
			CaptureScreenshot(file);
		}

		public static void CaptureScreenshot(string file)
		{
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

		public static string deviceModel
		{
			get { return "Stand-in"; }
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

		public static T[] LoadAll<T>(string path) where T : Object
		{
			T one = Load<T>(path);
			return one == null ? new T[0] : new[] { one };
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

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menu)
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

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestLoad(sceneName, op);
			return op;
		}
	}

	public struct Scene
	{
		public string name { get; set; }
		public int buildIndex { get; set; }
	}
}
