// The start: it stands in for the engine's player. It builds each scene in code (Scenes.cs; the art is
// blank placeholder objects), runs frames of game time and turns typed lines into touches. It holds no
// game rule: every result comes from the game's scripts.
//
//     dotnet run --project player -- [Scene] [--debug]
//
// Commands, one a line: show [filter], tap N|path, wait S, send path method [arg], load Scene, quit.
// The game quits, as the engine's player quits it, on quit and at the end of the input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

static class Program
{
	const float FrameTime = 1f / 30f;
	static List<GameObject> shown = new List<GameObject>();

	static void Main(string[] args)
	{
		string scene = "TitleScreen";
		bool debug = false;
		foreach (string arg in args)
		{
			if (arg == "--debug") debug = true;
			else scene = arg;
		}
		if (Array.IndexOf(Scenes.Names, scene) < 0)
		{
			Console.WriteLine("no scene " + scene + "; the scenes are " + string.Join(", ", Scenes.Names));
			return;
		}
		Scenes.SetUp(debug);
		Application.LoadLevel(scene);
		Frames(1);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			List<string> words = Split(line);
			string command = words[0];
			string rest = line.Substring(command.Length).Trim();
			if (command == "quit") break;
			if (command == "show") Show(rest);
			else if (command == "tap" && words.Count > 1) Tap(words.Count == 2 ? words[1] : rest);
			else if (command == "wait" && words.Count == 2 && IsNumber(words[1])) Wait(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			else if (command == "send" && (words.Count == 3 || words.Count == 4)) Send(words[1], words[2], words.Count == 4 ? words[3] : null);
			else if (command == "load" && words.Count > 1 && Array.IndexOf(Scenes.Names, rest) < 0) Console.WriteLine("no scene " + rest);
			else if (command == "load" && words.Count > 1)
			{
				Application.LoadLevel(rest);
				Frames(1);
			}
			else Console.WriteLine("cannot read: " + line);
		}
		Run(Application.Quit);
	}

	// Words split at spaces; "double quotes" keep a name with spaces in one word.
	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; if (word == null) word = ""; }
			else if (c == ' ' && !quoted) { if (word != null) words.Add(word); word = null; }
			else word = (word ?? "") + c;
		}
		if (word != null) words.Add(word);
		return words;
	}

	static bool IsNumber(string text)
	{
		float value;
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value >= 0;
	}

	static void Run(Action action)
	{
		try { action(); }
		catch (Exception exception) { Console.WriteLine("exception: " + exception); }
	}

	// A frame that ends with a level load is followed by one more, so the new scene has run a frame.
	static void Frames(int count)
	{
		Run(delegate
		{
			for (int i = 0; i < count; i++)
				if (Host.Step(FrameTime) && i == count - 1) Host.Step(FrameTime);
		});
	}

	static void Wait(float seconds)
	{
		Frames(Mathf.Max(1, Mathf.RoundToInt(seconds / FrameTime)));
	}

	static string PathOf(GameObject gameObject)
	{
		string path = gameObject.name;
		for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
			path = parent.name + "/" + path;
		return path;
	}

	static bool HasOnPress(object component)
	{
		for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			if (type.GetMethod("OnPress", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null)
				return true;
		return false;
	}

	// Lines with a TextMesh's text, then the named materials of the object's children, if any;
	// with a filter, only the lines that hold it.
	static void Show(string filter)
	{
		HashSet<GameObject> buttons = new HashSet<GameObject>();
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			if (HasOnPress(behaviour)) buttons.Add(behaviour.gameObject);
		shown.Clear();
		foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			if (!gameObject.activeInHierarchy) continue;
			TextMesh textMesh = gameObject.GetComponent<TextMesh>();
			if (textMesh == null && !buttons.Contains(gameObject)) continue;
			shown.Add(gameObject);
			string text = textMesh == null ? "" : " " + (textMesh.text ?? "").Replace("\n", "\\n");
			foreach (Transform child in gameObject.transform)
				if (child.renderer != null && child.renderer.sharedMaterial != null && child.renderer.sharedMaterial.name != null)
					text += " [" + child.renderer.sharedMaterial.name + "]";
			string line = shown.Count + " " + PathOf(gameObject) + ":" + text;
			if (line.Contains(filter)) Console.WriteLine(line);
		}
	}

	static GameObject Find(string path)
	{
		int number;
		if (int.TryParse(path, out number))
			return number >= 1 && number <= shown.Count && shown[number - 1] ? shown[number - 1] : null;
		foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			if (gameObject.activeInHierarchy && PathOf(gameObject) == path) return gameObject;
		return GameObject.Find(path);
	}

	static void Tap(string target)
	{
		GameObject gameObject = Find(target);
		if (gameObject == null)
		{
			Console.WriteLine("no object " + target);
			return;
		}
		Run(delegate
		{
			gameObject.SendMessage("OnPress");
			gameObject.SendMessage("OnRelease");
		});
		Frames(1);
	}

	static void Send(string path, string method, string argument)
	{
		GameObject gameObject = GameObject.Find(path);
		if (gameObject == null)
		{
			Console.WriteLine("no object " + path);
			return;
		}
		object value = argument;
		if (argument != null)
			foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
			{
				MethodInfo receiver = behaviour.gameObject == gameObject ? behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
				if (receiver == null || receiver.GetParameters().Length != 1) continue;
				Type type = receiver.GetParameters()[0].ParameterType;
				try { value = type.IsEnum ? Enum.Parse(type, argument, true) : Convert.ChangeType(argument, type, System.Globalization.CultureInfo.InvariantCulture); }
				catch (Exception) { Console.WriteLine("cannot read " + argument + " as " + type.Name); return; }
				break;
			}
		Run(delegate
		{
			if (argument == null) gameObject.SendMessage(method);
			else gameObject.SendMessage(method, value);
		});
		Frames(1);
	}
}
