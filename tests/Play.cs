using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example program does: the scenes from Scenes.cs, frames from the host,
/// clicks and keys as a player gives them. Each start is a fresh install with its own prefs file.
/// </summary>
unsafe static class Play
{
	public static List<string> Log = new List<string>();
	static string prefs;

	public static void Install()
	{
		prefs = Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Restart();
	}

	/// <summary>
	/// Quits and starts the game again on the same prefs file: every static is as at launch.
	/// </summary>
	public static void Restart()
	{
		Reset(typeof(Host).Assembly, true);
		Host.UsePrefs(prefs);
		Reset(typeof(MainInfro).Assembly, false);
		Reset(typeof(Scenes).Assembly, false);
		Log = new List<string>();
		Host.Log = Log.Add;
		Host.LevelBuilder = Scenes.Build;
		Host.LoadLevel(0);
		Host.Frame();
	}

	static void Reset(Assembly assembly, bool engine)
	{
		foreach (Type t in assembly.GetTypes())
		{
			if (t.Name.StartsWith("<") || (t.Namespace == "UnityEngine") != engine)
				continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null)
				((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}

	/// <summary>
	/// A new player past the start screen and the first daily gift, on the main view.
	/// </summary>
	public static void Menu()
	{
		Install();
		Click("Bu_Begin");
		Wait(0.1f);
		Click("Day_receive");
	}

	public static void Click(string name)
	{
		GameObject button = Find(name);
		Assert.True(button != null && button.activeInHierarchy, name + " is not on screen");
		button.SendMessage("OnClick");
		Host.Frame();
	}

	public static void Key(KeyCode key)
	{
		Host.Press(key);
		Host.Frame();
	}

	public static void Wait(float seconds)
	{
		Host.Run(seconds);
	}

	public static GameObject Find(string name)
	{
		return Host.FindAny(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static bool Logged(string text)
	{
		return Log.Exists(line => line.Contains(text));
	}

	public static string Text(string name)
	{
		return Find(name).GetComponent<UILabel>().text;
	}

	public static string SpriteName(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}

	public static bool Shown(string name)
	{
		GameObject go = Find(name);
		return go != null && go.activeInHierarchy;
	}

	public static Vector3 At(string name)
	{
		return Find(name).transform.localPosition;
	}

	public static int Saved(string key)
	{
		return PlayerPrefs.GetInt(key, -1);
	}

	/// <summary>
	/// From the main view into the stage of button cub(index) of the chapter shown; the fight
	/// gift, when it shows first, is closed.
	/// </summary>
	public static void Stage(int index)
	{
		Click("Bu_Game_Begin");
		Click("cub" + index);
		if (Shown("fight_gift_ctrl_02"))
			Click("fight_gift_ctrl_02_btn_close");
		Wait(1f);
		Assert.Equal(1, Host.Level);
	}
}
