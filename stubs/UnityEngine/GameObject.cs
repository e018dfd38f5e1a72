// Stand-in for Unity's engine (UnityEngine.GameObject): hierarchy, activation, components and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool inScene;
		internal bool destroyed;
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) : this(name, !Host.BuildingPrefabs)
		{
		}

		internal GameObject(string name, bool scene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			inScene = scene;
			if (scene)
				Host.objects.Add(this);
		}

		internal override bool IsAlive { get { return !destroyed; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Changing the active flag sends no OnEnable or OnDisable in this stub, whereas Unity
			// sends them.
			active = value;
			if (value)
				WakeTree();
		}

		internal void WakeTree()
		{
			if (!inScene || Host.building || !activeInHierarchy)
				return;
			foreach (Component c in components.ToArray())
				c.Wake();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.WakeTree();
		}

		internal void SetScene(bool scene)
		{
			inScene = scene;
			foreach (Transform child in transform.children)
				child.gameObject.SetScene(scene);
		}

		internal List<GameObject> Tree()
		{
			List<GameObject> list = new List<GameObject> { this };
			foreach (Transform child in transform.children)
				list.AddRange(child.gameObject.Tree());
			return list;
		}

		public T GetComponent<T>() where T : Component
		{
			if (transform is T)
				return transform as T;
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in transform.children)
			{
				if (!child.gameObject.active)
					continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (inScene && !Host.building && activeInHierarchy)
				c.Wake();
			return c;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			if (!Deliver(methodName, value))
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			bool received = false;
			foreach (GameObject go in Tree())
				if (go.activeInHierarchy && go.Deliver(methodName, parameter))
					received = true;
			if (!received)
				Debug.Log("BroadcastMessage " + methodName + " has no receiver!");
		}

		internal bool Deliver(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = Host.Method(c.GetType(), methodName);
				if (m == null)
					continue;
				received = true;
				Host.Call(c, m, value);
			}
			return received;
		}

		public static GameObject Find(string name)
		{
			// Only an exact name match is found here, whereas Unity's Find also accepts a
			// slash-separated hierarchy path.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no active object carries gives null, and an undefined tag gives null too;
			// Unity throws for a tag that is not defined.
			foreach (GameObject go in Host.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
