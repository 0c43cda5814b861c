using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// Builds a scene in code. A serialized field that the scene does not set by hand gets what a
	/// loaded scene would hold: the scene's own object of that name or component of that type,
	/// else a blank placeholder (an object named after the field, under the field's owner).
	/// </summary>
	public class Builder
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		readonly List<GameObject> made = new List<GameObject>();
		/// <summary>How many elements an array or list field gets, by field name; others get none.</summary>
		public readonly Dictionary<string, int> lengths = new Dictionary<string, int>();

		public GameObject Add(string name, params Type[] components)
		{
			return Add(name, null, components);
		}

		public GameObject Add(string name, GameObject parent, params Type[] components)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent.transform, false);
			foreach (Type t in components)
				go.AddComponent(t);
			made.Add(go);
			return go;
		}

		public T Add<T>(string name, GameObject parent = null) where T : Component
		{
			return Add(name, parent, typeof(T)).GetComponent<T>();
		}

		/// <summary>Sets a field, private or not, as the scene file would.</summary>
		public static void Set(object target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, Fields);
				if (f != null)
				{
					f.SetValue(target, value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		public static T Get<T>(object target, string field)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, Fields);
				if (f != null)
					return (T)f.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		IEnumerable<GameObject> All()
		{
			return made.SelectMany(g => g.GetComponentsInChildren<Transform>(true)).Select(t => t.gameObject).Distinct().ToList();
		}

		/// <summary>Fills every serialized field left empty, until no new placeholder needs filling.</summary>
		public void Fill()
		{
			HashSet<Component> done = new HashSet<Component>();
			while (true)
			{
				Component[] todo = All().SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(c => !done.Contains(c)).ToArray();
				if (todo.Length == 0)
					return;
				foreach (Component c in todo)
				{
					done.Add(c);
					for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(Fields))
							if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
								FillField(c, f);
				}
			}
		}

		void FillField(Component owner, FieldInfo f)
		{
			object value = f.GetValue(owner);
			Type type = f.FieldType;
			if (type == typeof(string))
			{
				if (value == null)
					f.SetValue(owner, "");
				return;
			}
			if (type.IsArray)
			{
				Array a = value as Array;
				if (a != null && a.Length > 0)
					return;
				int n;
				lengths.TryGetValue(f.Name, out n);
				Array filled = Array.CreateInstance(type.GetElementType(), n);
				for (int i = 0; i < n; i++)
					filled.SetValue(Make(owner, f.Name + i, type.GetElementType()), i);
				f.SetValue(owner, filled);
				return;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				if (value != null)
					return;
				IList list = (IList)Activator.CreateInstance(type);
				int n;
				lengths.TryGetValue(f.Name, out n);
				for (int i = 0; i < n; i++)
					list.Add(Make(owner, f.Name + i, type.GetGenericArguments()[0]));
				f.SetValue(owner, list);
				return;
			}
			if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			{
				if (!(value is UnityEngine.Object o) || !o)
					f.SetValue(owner, Make(owner, f.Name, type));
				return;
			}
			if (value == null && type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(type))
				f.SetValue(owner, Activator.CreateInstance(type));
		}

		/// <summary>
		/// The scene's own object for a field: the object of that name, or for a script the scene's
		/// first one of that type (engine parts such as Text are each their own); else a blank placeholder.
		/// </summary>
		object Make(Component owner, string name, Type type)
		{
			if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
				return type.IsValueType || type.GetConstructor(Type.EmptyTypes) == null ? null : Activator.CreateInstance(type);
			List<GameObject> all = All().ToList();
			if (type == typeof(GameObject))
			{
				GameObject named = all.FirstOrDefault(g => g.name == name);
				return named ?? Placeholder(owner, name);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				Component own = all.Where(g => g.name == name).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
					?? (type.Assembly == typeof(GameObject).Assembly ? null : all.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null));
				if (own != null)
					return own;
				if (type.IsAbstract)
					return null;
				GameObject go = Placeholder(owner, name);
				return go.GetComponent(type) ?? go.AddComponent(type);
			}
			if (type == typeof(Texture2D) || type == typeof(Texture))
				return new Texture2D(1, 1) { name = name };
			UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(type);
			blank.name = name;
			return blank;
		}

		GameObject Placeholder(Component owner, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(owner.transform, false);
			go.AddComponent<Image>();
			go.AddComponent<Animator>();
			return go;
		}
	}
}
