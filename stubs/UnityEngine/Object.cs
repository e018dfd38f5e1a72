// Stand-in for Unity's engine (UnityEngine.Object): names, liveness, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		internal virtual bool IsAlive { get { return true; } }

		public static implicit operator bool(Object o)
		{
			return o != null && o.IsAlive;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null)
				source = ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			foreach (object o in map.Values)
			{
				Component c = o as Component;
				if (c != null)
					Remap(c, map);
			}
			copy.SetScene(true);
			Host.objects.AddRange(copy.Tree());
			copy.WakeTree();
			return (Object)map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name, false);
			go.tag = source.tag;
			go.active = source.active;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			go.transform.rotation = source.transform.rotation;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				// MemberwiseClone copies every field and leaves lists and other non-array objects
				// shared with the original unless Remap swaps them. Unity's Instantiate copies
				// only serialized fields and gives the copy its own lists.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				clone.ResetState();
				go.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Array array = value as Array;
					if (array != null)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
						{
							object item = array.GetValue(i);
							if (item != null && map.ContainsKey(item))
								array.SetValue(map[item], i);
						}
						f.SetValue(c, array);
					}
					else if (value != null && map.ContainsKey(value))
					{
						f.SetValue(c, map[value]);
					}
				}
			}
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>
		/// Destroying a component here only removes it from its object's list and sends no
		/// OnDestroy; Unity sends OnDestroy to it.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}
	}
}
