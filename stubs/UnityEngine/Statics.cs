// Stand-in for Unity's engine: Input, Time, Random, Screen, Debug, Application, Resources and TextAsset.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float time = 0f;
		public static float timeScale = 1f;
		public static int frameCount = 0;

		/// <summary>
		/// This is always 1/30 s times timeScale here, whereas Unity's deltaTime follows the real
		/// frame length.
		/// </summary>
		public static float deltaTime { get { return Host.FrameSeconds * timeScale; } }
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		public static int Range(int min, int max)
		{
			return source.Next(min, max);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 480 here, whereas Unity reports the real screen size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log("" + message);
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int level;
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Host.pendingLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation { level = index };
			Host.loading = op;
			return op;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject prefab;
			return Host.prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance != typeof(TextAsset))
				return Load(path);
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}
}
