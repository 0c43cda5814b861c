// Stand-in for the Unity engine: the player loop that the host drives (frames, lifecycle calls,
// invokes, destruction, scene loading). Not part of Unity's API: the host and tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Timer
		{
			public float at;
			public float repeat;
			public MonoBehaviour owner;
			public string method;
			public Action action;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Func<Object>> prefabBuilders = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Action pendingLoad;
		internal static bool buildingAsset;
		internal static bool buildingScene;
		public static bool quitRequested;

		/// <summary>Registers the builder of a scene of the build list.</summary>
		public static void RegisterScene(int buildIndex, string sceneName, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(sceneName, build);
		}

		/// <summary>Registers the builder of a prefab that Resources.Load returns for the path.</summary>
		public static void RegisterPrefab(string path, Func<Object> build)
		{
			prefabBuilders[path] = build;
		}

		/// <summary>Forgets every object, timer and scene, for a fresh start.</summary>
		public static void Reset()
		{
			objects.Clear();
			timers.Clear();
			toDestroy.Clear();
			scenes.Clear();
			prefabBuilders.Clear();
			prefabs.Clear();
			pendingLoad = null;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			SceneManager.active = new Scene();
		}

		internal static IEnumerable<GameObject> Live()
		{
			return objects.Where(g => !g.destroyed && !g.asset).ToArray();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static Object LoadPrefab(string path)
		{
			Object prefab;
			if (prefabs.TryGetValue(path, out prefab))
				return prefab;
			Func<Object> build;
			if (!prefabBuilders.TryGetValue(path, out build))
				return null;
			buildingAsset = true;
			try
			{
				prefab = build();
			}
			finally
			{
				buildingAsset = false;
			}
			prefabs[path] = prefab;
			return prefab;
		}

		static int LevelIndex(string sceneName)
		{
			foreach (var s in scenes)
				if (s.Value.Key == sceneName)
					return s.Key;
			int index;
			// A numeric name is taken as a build index here, unlike Unity's LoadScene(string),
			// which accepts only a scene name or path.
			if (int.TryParse(sceneName, out index))
				return index;
			throw new ArgumentException("Scene '" + sceneName + "' is not in the build list");
		}

		/// <summary>Loads a scene at once: every object not kept is destroyed, then the builder runs.</summary>
		public static void LoadScene(string sceneName)
		{
			LoadScene(LevelIndex(sceneName));
		}

		public static void LoadScene(int buildIndex)
		{
			KeyValuePair<string, Action> scene;
			if (!scenes.TryGetValue(buildIndex, out scene))
				throw new ArgumentException("Scene " + buildIndex + " is not in the build list");
			foreach (GameObject go in objects.ToArray())
				if (!go.asset)
					DestroyNow(go);
			timers.RemoveAll(t => t.owner == null || t.owner.destroyed);
			SceneManager.active = new Scene { name = scene.Key, buildIndex = buildIndex };
			Time.levelLoaded = Time.time;
			Console.WriteLine("[scene] " + scene.Key);
			int first = objects.Count;
			buildingScene = true;
			try
			{
				scene.Value();
			}
			finally
			{
				buildingScene = false;
			}
			foreach (GameObject go in objects.Skip(first).Where(g => g.transform.parent == null).ToArray())
				Activate(go);
		}

		internal static void RequestLoad(int buildIndex, AsyncOperation op)
		{
			pendingLoad = () =>
			{
				LoadScene(buildIndex);
				if (op != null)
					op.Finish();
			};
		}

		internal static void RequestLoad(string sceneName, AsyncOperation op)
		{
			RequestLoad(LevelIndex(sceneName), op);
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance();
			foreach (Behaviour b in Behaviours())
				if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					object r = Call(b, "Start");
					if (r is IEnumerator e && b is MonoBehaviour mb)
						mb.StartCoroutine(e);
				}
			// FixedUpdate runs exactly once per frame, just before Update, unlike Unity, which
			// runs it zero or more times a frame to keep a fixed timestep.
			foreach (string step in new[] { "FixedUpdate", "Update" })
				foreach (Behaviour b in Behaviours())
					if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
						Call(b, step);
			RunTimers();
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour mb)
				{
					foreach (Coroutine c in mb.coroutines.ToArray())
						c.Step();
					mb.coroutines.RemoveAll(c => c.done);
				}
			foreach (Behaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					Call(b, "LateUpdate");
			foreach (Object o in toDestroy.ToArray())
				DestroyNow(o);
			toDestroy.Clear();
			Input.EndFrame();
			if (pendingLoad != null)
			{
				Action load = pendingLoad;
				pendingLoad = null;
				load();
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quitRequested; i++)
				Frame();
		}

		/// <summary>
		/// The app goes to the background (a full-screen ad covers it) or comes back: Unity sends
		/// OnApplicationPause to every active behaviour.
		/// </summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour mb && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
					CallByName(mb, "OnApplicationPause", paused);
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.asset)
					foreach (Component c in go.components.ToArray())
						if (c is Behaviour b)
							list.Add(b);
			return list;
		}

		static void RunTimers()
		{
			foreach (Timer t in timers.OrderBy(t => t.at).ToArray())
			{
				if (t.at > Time.time || !timers.Contains(t))
					continue;
				if (t.repeat > 0f)
					t.at += t.repeat;
				else
					timers.Remove(t);
				if (t.action != null)
					t.action();
				else if (t.owner)
					Invoke(t.owner, t.method, null);
				else
					timers.Remove(t);
			}
		}

		internal static void At(float time, Action action)
		{
			timers.Add(new Timer { at = time, action = action });
		}

		internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
		{
			timers.Add(new Timer { at = Time.time + delay, repeat = repeat, owner = owner, method = method });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && (method == null || t.method == method));
		}

		static MethodInfo Find(Type type, string method, int args)
		{
			string key = type.FullName + "." + method + "/" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args);
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a lifecycle method if the behaviour has it; an exception is logged, as Unity does.</summary>
		internal static object Call(Behaviour b, string method)
		{
			MethodInfo m = Find(b.GetType(), method, 0);
			return m == null ? null : Run(m, b, new object[0]);
		}

		static object Run(MethodInfo m, object target, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static object Invoke(MonoBehaviour b, string method, object value)
		{
			MethodInfo m = value == null ? Find(b.GetType(), method, 0) : null;
			// When no parameterless method exists, a one-parameter method is called with the
			// value, null for Invoke, whereas Unity's Invoke calls only methods without parameters
			// and logs an error otherwise.
			if (m == null)
				m = Find(b.GetType(), method, 1);
			if (m == null)
			{
				Debug.LogError("Method " + method + " not found on " + b.GetType().Name);
				return null;
			}
			return Run(m, b, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
		}

		internal static bool CallByName(MonoBehaviour b, string method, object value)
		{
			MethodInfo m = Find(b.GetType(), method, value == null ? 0 : 1) ?? Find(b.GetType(), method, value == null ? 1 : 0);
			if (m == null)
				return false;
			Run(m, b, m.GetParameters().Length == 0 ? new object[0] : new[] { value });
			return true;
		}

		internal static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
				Call(b, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (go.asset || buildingScene || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && go.activeInHierarchy)
					Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			if (go.asset)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.awoken && b.enabled)
				{
					Call(b, "OnDisable");
					if (b is MonoBehaviour mb)
						mb.StopAllCoroutines();
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Deactivate(child.gameObject);
		}

		internal static void QueueDestroy(Object o)
		{
			if (!o.destroyQueued)
			{
				o.destroyQueued = true;
				toDestroy.Add(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					DestroyNow(child.gameObject);
				if (go.activeInHierarchy)
					Deactivate(go);
				foreach (Component c in go.components.ToArray())
				{
					if (c is Behaviour b && b.awoken)
						Call(b, "OnDestroy");
					c.destroyed = true;
				}
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.awoken)
				{
					if (b.enabled && c.gameObject.activeInHierarchy)
						Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else
				o.destroyed = true;
		}

		/// <summary>Instantiate: a copy of the object's whole hierarchy, with references inside it pointed at the copies.</summary>
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			if (source == null)
			{
				Object copy = original.CloneShallow();
				copy.NewId();
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, map);
			foreach (Object o in map.Values.ToArray())
				if (o is Component c && !(c is Transform))
					Remap(c, map);
			if (parent != null)
				root.transform.SetParent(parent, false);
			if (root.activeInHierarchy)
				Activate(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name + (map.Count == 0 ? "(Clone)" : ""));
			copy.tag = source.tag;
			copy.layer = source.layer;
			if (!source.activeSelf)
				copy.SetActive(false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component cc = (Component)c.CloneShallow();
				cc.NewId();
				cc.destroyed = false;
				if (cc is Behaviour b)
					b.ResetState();
				if (cc is MonoBehaviour mb)
					mb.coroutines = new List<Coroutine>();
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				cc.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			// Every instance field, private and non-serialized ones too, is pointed at the copies
			// here, while Unity's Instantiate carries over only serialized fields.
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c), copy = Copy(v, map);
					if (!ReferenceEquals(copy, v))
						f.SetValue(c, copy);
				}
		}

		/// <summary>
		/// A serialized value of the copy: references inside the copied hierarchy point at the copies,
		/// and arrays, lists and [Serializable] data classes are copied too, as Unity does.
		/// </summary>
		static object Copy(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o)
				return map.ContainsKey(o) ? map[o] : v;
			if (v is Array a && Copied(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Copy(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && Copied(v.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list)
					copy.Add(Copy(e, map));
				return copy;
			}
			if (v != null && Data(v.GetType()))
			{
				object copy = typeof(object).GetMethod("MemberwiseClone", All).Invoke(v, null);
				for (Type t = v.GetType(); t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
						f.SetValue(copy, Copy(f.GetValue(v), map));
				return copy;
			}
			return v;
		}

		static bool Copied(Type type)
		{
			return typeof(Object).IsAssignableFrom(type) || Data(type);
		}

		static bool Data(Type type)
		{
			return type.IsClass && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type);
		}
	}
}
