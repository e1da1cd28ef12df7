/*
 * Drives the game from the command line. It registers the scenes, prints each scene the host
 * reports opening, and loads the first argument not starting with "--", or "intro" when there is
 * none. It then reads standard input until it ends and hands each line to Run. Run splits the line
 * into words, looks up the object named by the second word, and dispatches on the first word,
 * mostly into Host calls.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// The Unity player's part: opens the first scene, then plays one command a line from standard input.
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register(args.Contains("--mobile"), args.Contains("--pad"));
		Host.SceneOpened += scene => Console.WriteLine("[scene " + scene + "]");
		Host.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "intro");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// The invariant culture means "0.5" parses with a dot whatever the machine's locale is.
	/// </summary>
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	// One command: see the README for the list.
	public static void Run(string line)
	{
		// A word is a run of non-spaces or double-quoted text with the quotes dropped, so send
		// "Big Door" Open gives three words: send, Big Door and Open.
		var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
		if (words.Count == 0 || words[0].StartsWith("#"))
			return;
		// This looks up the second word for every command, even where it is a number; only the
		// guarded cases below use obj.
		var obj = words.Count > 1 ? GameObject.Find(words[1]) : null;
		switch (words[0])
		{
			// The cast truncates, so wait 2.9 steps 2.
			case "wait": Host.Step((int)Number(words[1])); break;
			case "press": Hold(words[1], 1); break;
			case "hold": Hold(words[1], (int)Number(words[2])); break;
			case "fire": Hold("mouse 0", (int)Number(words[1])); break;
			case "mouse": Host.Mouse(Number(words[1]), Number(words[2])); break;
			case "axis": Host.Axis(words[1], Number(words[2])); break;
			case "touch": Host.Touch((int)Number(words[1]), Number(words[2]), Number(words[3])); break;
			case "lift": Host.Lift((int)Number(words[1])); break;
			case "tilt": Host.Tilt(Number(words[1])); break;
			case "load": Application.LoadLevel(words[1]); Host.Step(2); break;
			// When a guard fails, the switch moves on to the unguarded case further down that
			// prints the reason.
			case "send" when obj != null:
				if (words.Count > 3)
					obj.SendMessage(words[2], words[3]);
				else
					obj.SendMessage(words[2]);
				Host.Step();
				break;
			case "toggle" when obj?.GetComponent<Toggle>() != null: obj.GetComponent<Toggle>().isOn = !obj.GetComponent<Toggle>().isOn; break;
			case "text" when obj?.GetComponent<Text>() != null: Console.WriteLine(words[1] + ": " + obj.GetComponent<Text>().text); break;
			case "where" when obj != null:
				Console.WriteLine(words[1] + ": position " + obj.transform.position + ", scale " + obj.transform.localScale + ", active " + obj.activeSelf + ", children " + obj.transform.childCount);
				break;
			// This is reached only after a guard failed. A missing object is reported first;
			// otherwise Text is named for text and Toggle for the rest.
			case "send": case "toggle": case "text": case "where": Console.WriteLine(obj == null ? "No active object named " + words[1] : words[1] + " has no " + (words[0] == "text" ? "Text" : "Toggle")); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	/// <summary>
	/// Presses the key down, passes frames to Host.Step, then releases the key; press uses one
	/// frame and fire uses "mouse 0".
	/// </summary>
	static void Hold(string key, int frames)
	{
		Host.Key(key, true);
		Host.Step(frames);
		Host.Key(key, false);
	}
}
