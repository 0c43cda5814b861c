using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Plays Unity's part: builds a scene of the build list, runs its frames and passes on the
	/// player's commands read from standard input, one a line.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			PlayerPrefs.Load();
			Scenes.Register();
			Engine.LoadScene(args.Length > 0 ? args[0] : "0");
			Engine.Frames(2);
			string line;
			while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				Console.WriteLine("> " + line);
				if (line == "quit")
					break;
				Run(line);
			}
			PlayerPrefs.Save();
			return 0;
		}

		public static void Run(string line)
		{
			string[] words = line.Split(new[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1] : null;
			switch (words[0])
			{
				case "frames":
					Engine.Frames(int.Parse(arg));
					break;
				case "key":
					Input.Press(arg);
					Engine.Frame();
					break;
				case "tap":
					string[] xy = arg.Split(' ');
					Input.mousePosition = xy.Length == 2 ? new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0f) : ScreenPoint(GameObject.Find(arg).transform.position);
					Input.Press("Mouse0");
					Engine.Frame();
					break;
				case "show":
					Show();
					break;
				case "dump":
					foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject))
						Console.WriteLine("  " + Path(g.transform) + " [" + string.Join(",", g.GetComponents<Component>().Select(c => c.GetType().Name)) + "]");
					break;
				default:
					Call(words[0], arg);
					Engine.Frame();
					break;
			}
		}

		/// <summary>Where a point shows on the screen: the main camera's ScreenPointToRay turned around.</summary>
		static Vector3 ScreenPoint(Vector3 world)
		{
			Camera cam = Camera.main;
			Vector3 d = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
			float h = (float)Math.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((d.x / d.z / h * Screen.height / Screen.width + 1f) * Screen.width / 2f, (d.y / d.z / h + 1f) * Screen.height / 2f, 0f);
		}

		/// <summary>Calls a public method of a component on the active object, else of the object itself (SetActive), as a button's OnClick does.</summary>
		public static void Call(string target, string arg)
		{
			int dot = target.LastIndexOf('.');
			string objectName = target.Substring(0, dot), method = target.Substring(dot + 1);
			GameObject go = GameObject.Find(objectName);
			if (go == null)
			{
				Console.WriteLine("no active object " + objectName);
				return;
			}
			foreach (object c in go.GetComponents<Component>().Append<object>(go))
			{
				MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				if (m == null)
					continue;
				object[] values = arg == null ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
				try
				{
					m.Invoke(c, values);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
				return;
			}
			Console.WriteLine("no method " + method + " on " + objectName);
		}

		static object Convert(string arg, Type type)
		{
			if (type == typeof(string))
				return arg;
			if (type.IsEnum)
				return Enum.Parse(type, arg);
			// A button that passes an object: the active object of that name (or path).
			if (type == typeof(GameObject))
				return GameObject.Find(arg);
			if (typeof(Component).IsAssignableFrom(type))
				return GameObject.Find(arg).GetComponent(type);
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Prints every active object that shows text, with its text.</summary>
		public static void Show()
		{
			foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
			{
				string text = c is UnityEngine.UI.Text t && t.enabled ? t.text : c is UILabel l ? l.text : null;
				if (!string.IsNullOrEmpty(text))
					Console.WriteLine("  " + Path(c.transform) + ": " + text.Replace("\n", " / "));
			}
		}

		static string Path(Transform t)
		{
			return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
		}
	}
}
