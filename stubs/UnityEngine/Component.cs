// Stand-in for Unity's engine: Component, Behaviour and MonoBehaviour with Unity's lifecycle,
// Invoke and coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal override bool IsAlive { get { return gameObject != null && !gameObject.destroyed; } }

		internal virtual void ResetState()
		{
		}

		internal virtual void Wake()
		{
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			gameObject.BroadcastMessage(methodName, parameter);
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken;
		internal bool started;

		internal override void ResetState()
		{
			awoken = false;
			started = false;
		}

		internal override void Wake()
		{
			if (awoken)
				return;
			awoken = true;
			Host.Send(this, "Awake");
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, time = Time.time + time, rate = -1 });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			foreach (Host.Invocation i in Host.invokes)
				if (i.owner == this)
					i.cancelled = true;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step())
				Host.routines.Add(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;

		internal bool Step()
		{
			frame = Time.frameCount;
			return routine.MoveNext();
		}

		/// <summary>
		/// Only an AsyncOperation that has not finished holds a routine past the frame it last
		/// stepped in. In this stub any other yielded value resumes on the next frame, whereas
		/// Unity also honours yield instructions such as WaitForSeconds.
		/// </summary>
		internal bool Waiting
		{
			get
			{
				AsyncOperation op = routine.Current as AsyncOperation;
				return frame == Time.frameCount || (op != null && !op.isDone);
			}
		}
	}
}
