/*
 * Drives the game from a console. It points saved preferences at a file, installs Scenes.Build as
 * the level builder, loads level 0 and runs one frame. It then reads commands line by line until
 * input ends or Host.quit is set. A click or key that succeeds is followed by exactly one frame;
 * wait hands a span of seconds to Host.Run.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Loads level 0, then takes a player's commands from standard input, one a line:
/// click NAME, key KEYCODE, wait SECONDS, show NAME.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument, if given, names the prefs file; otherwise prefs.txt beside the
		// executable is used.
		Host.UsePrefs(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
		Host.LevelBuilder = Scenes.Build;
		Host.LoadLevel(0);
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// Splits at the first space only, so "click UI Root" keeps "UI Root" whole as the
			// argument. An empty line yields one empty word, which the empty case ignores.
			string[] words = line.Trim().Split(new char[] { ' ' }, 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "click":
					// GameObject.Find only finds active objects, so a click on a hidden button
					// reports it as missing and runs no frame.
					GameObject button = GameObject.Find(arg);
					if (button == null)
					{
						Console.WriteLine("> no active object " + arg);
						break;
					}
					button.SendMessage("OnClick");
					Host.Frame();
					break;
				case "key":
					KeyCode key;
					if (!Enum.TryParse(arg, out key))
					{
						Console.WriteLine("> no key " + arg);
						break;
					}
					Host.Press(key);
					Host.Frame();
					break;
				case "wait":
					float seconds;
					// The invariant culture makes "0.5" parse the same whatever the machine's
					// locale.
					if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
						Host.Run(seconds);
					else
						Console.WriteLine("> no time " + arg);
					break;
				case "show":
					Console.WriteLine("> " + Show(arg));
					break;
				case "":
					break;
				default:
					Console.WriteLine("> unknown command " + words[0]);
					break;
			}
		}
		if (Host.quit)
			Console.WriteLine("> quit");
	}

	/// <summary>
	/// Builds a single line: the name, the active flag and the local position, then the text, the
	/// sprite name and fill, and the colour of whichever widgets are present. A UILabel or UISprite
	/// is itself a UIWidget, so it also gets a color field. A fill of 0.5 prints as 0.5 and 1 as 1.
	/// </summary>
	static string Show(string name)
	{
		GameObject go = Host.FindAny(name);
		if (go == null)
			return "no object " + name;
		string text = name + " active=" + go.activeInHierarchy + " pos=" + go.transform.localPosition;
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			text += " text=\"" + label.text + "\"";
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
			text += " sprite=\"" + sprite.spriteName + "\" fill=" + sprite.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
		UIWidget widget = go.GetComponent<UIWidget>();
		if (widget != null)
			text += " color=" + widget.color;
		return text;
	}
}
