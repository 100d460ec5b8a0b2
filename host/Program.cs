// The engine player's part: starts the game in its main menu, reads one command a line and runs
// the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		/// <summary>
		/// Every frame advances the clock by this fixed step, so "wait" turns seconds into frames
		/// at 30 per second.
		/// </summary>
		public const float frameTime = 1f / 30f;

		public static int Main(string[] args)
		{
			// With no argument, the save file is playerprefs.txt in the working directory.
			Start(args.Length > 0 ? args[0] : "playerprefs.txt");
			string line;
			// Application.quitting is tested first, so once a frame quits the game no further line
			// is read.
			while (!Application.quitting && (line = Console.ReadLine()) != null)
				Run(line);
			return 0;
		}

		/// <summary>A fresh engine with the save file, the scenes and the prefabs, in the main menu.</summary>
		public static void Start(string saveFile)
		{
			Engine.Reset();
			PlayerPrefs.path = saveFile;
			Scenes.Register();
			Application.LoadLevel("InfiniteSkyMainMenu");
			// One frame runs after the load, so the main menu has had a frame before the first
			// command is read.
			Frames(1);
		}

		public static void Frames(int count)
		{
			// If the game quits partway through, the remaining frames are skipped.
			for (int i = 0; i < count && !Application.quitting; i++)
				Engine.Frame(frameTime);
		}

		static float Number(string text)
		{
			// The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>Runs one typed command.</summary>
		public static void Run(string line)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			// Everything after the first word, trimmed, so "load  InfiniteSkyHangarMenu " gives
			// "InfiniteSkyHangarMenu" while spaces inside it are kept.
			string rest = line.Trim().Substring(words[0].Length).Trim();
			try {
				switch (words[0]) {
				case "load":
					Application.LoadLevel(rest);
					Frames(1);
					break;
				case "click":
					Click(rest);
					break;
				case "key":
					// Key names match in any case; an unknown name throws ArgumentException, which
					// is reported as a bad command.
					Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
					Frames(1);
					break;
				case "tap":
					// Fire1 goes only into this frame's buttons, while "fire" adds it to or
					// removes it from the held set.
					Input.buttonsThisFrame.Add("Fire1");
					Frames(1);
					break;
				case "fire":
					// Any word other than "on", or none, releases the button.
					if (rest == "on")
						Input.buttonsHeld.Add("Fire1");
					else
						Input.buttonsHeld.Remove("Fire1");
					Frames(1);
					break;
				case "tilt":
					// Fewer than three numbers throws IndexOutOfRangeException, which is caught
					// below.
					Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
					Frames(1);
					break;
				case "stick":
					Stick(words);
					break;
				case "wait":
					// For example, "wait 0.5" runs 15 frames; zero or a negative number runs none.
					Frames(Mathf.RoundToInt(Number(rest) * 30));
					break;
				case "show":
					Show(rest);
					break;
				case "prefs":
					foreach (KeyValuePair<string, string> pair in PlayerPrefs.All)
						Console.WriteLine(pair.Key + " = " + pair.Value);
					break;
				default:
					Console.WriteLine("Unknown command: " + words[0]);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException) {
				Console.WriteLine("Bad command: " + line);
			}
		}

		/// <summary>
		/// The first match in Engine.Objects order that is active in the hierarchy, or null.
		/// </summary>
		static GameObject FindActive(string name)
		{
			foreach (GameObject go in Engine.Objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>A tap: press, release and click, while the object is active and its collider on.</summary>
		static void Click(string name)
		{
			// Unlike the other commands, the tap is handed to the single Engine.Frame call rather
			// than done before Frames(1).
			Engine.Frame(frameTime, delegate { Tap(name); });
		}

		static void Tap(string name)
		{
			GameObject target = FindActive(name);
			// An object with no collider still takes the tap; only one whose collider exists and
			// is disabled is refused.
			Collider collider = target ? target.GetComponent<Collider>() : null;
			if (!target) {
				Console.WriteLine("No active object " + name);
			} else if (collider != null && !collider.enabled) {
				Console.WriteLine(name + " does not take taps now");
			} else {
				// Press down, press up, then click, in that order; objects without a handler raise
				// no error.
				target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>The left joystick's position, or one tap on the right one for a frame.</summary>
		static void Stick(string[] words)
		{
			// "stick tap" taps the right stick; anything else reads two numbers for the left
			// stick, as in "stick 0.5 -1".
			bool tap = words[1] == "tap";
			// Without that active joystick this throws NullReferenceException, reported as a bad
			// command.
			Joystick stick = FindActive(tap ? "JoystickRight" : "JoystickLeft").GetComponent<Joystick>();
			if (tap)
				stick.tapCount = 1;
			else
				stick.position = new Vector2(Number(words[1]), Number(words[2]));
			Frames(1);
			// Cleared after the frame, so the tap lasts exactly one frame.
			if (tap)
				stick.tapCount = 0;
		}

		/// <summary>The active objects below NAME, or all, indented, with labels' texts and sprites' names.</summary>
		static void Show(string name)
		{
			foreach (GameObject go in Engine.Objects) {
				if (!go.activeInHierarchy)
					continue;
				// An empty name prints every active root; a name prints only the first active
				// object with it.
				if (name == "" ? go.transform.parent == null : go.name == name) {
					ShowTree(go.transform, 0);
					if (name != "")
						return;
				}
			}
			if (name != "")
				Console.WriteLine("No active object " + name);
		}

		static void ShowTree(Transform t, int depth)
		{
			// Two spaces per level, so a root's grandchild is indented by four.
			string text = new string(' ', depth * 2) + t.name;
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			UICheckbox checkbox = t.GetComponent<UICheckbox>();
			if (label != null)
				text += " \"" + label.text.Replace("\n", "\\n") + "\"";
			if (sprite != null)
				text += " [" + sprite.spriteName + "]";
			if (checkbox != null && checkbox.isChecked)
				text += " (checked)";
			Console.WriteLine(text);
			// A child whose active flag is off is left out, together with everything below it.
			foreach (Transform child in t)
				if (child.gameObject.active)
					ShowTree(child, depth + 1);
		}
	}
}
