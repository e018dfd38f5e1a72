// Stand-in for Unity's Android bridge: stands in for the phone. Each call writes one log line with
// its method and arguments and runs a runnable argument (runOnUiThread); it never answers a payment.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected string javaName;

		public AndroidJavaObject(string className)
		{
			javaName = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(fieldName);
			return default(T);
		}

		public void Call(string methodName, params object[] args)
		{
			Run(methodName, args);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Run(methodName, args);
		}

		void Run(string methodName, object[] args)
		{
			string text = "";
			foreach (object a in args)
				text += (text.Length > 0 ? ", " : "") + (a is AndroidJavaRunnable ? "runnable" : a is AndroidJavaObject ? ((AndroidJavaObject)a).javaName : "" + a);
			Debug.Log("Android " + javaName + "." + methodName + "(" + text + ")");
			foreach (object a in args)
				if (a is AndroidJavaRunnable)
					((AndroidJavaRunnable)a)();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
