// The start: plays Unity's part. Registers the four scenes (build indices in SceneList.ID order), loads Splash
// as Unity loads build index 0, then reads commands (wait, tap, type, pick, screen, look, pause, resume, quit).
// `look NAME` prints what `screen` leaves out of one object: where it sits, its scale, and what a RawImage,
// TextMesh or SpriteRenderer on it shows.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Arguments are read in pairs. A trailing argument with no value is skipped by the i + 1 &lt;
	/// args.Length test, and an unknown flag prints the usage line and returns 2.
	/// </summary>
	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.CurrentDirectory, "save");
		string script = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--data": data = args[i + 1]; break;
				// A seed that is not a number throws from int.Parse outside Try, so Main ends with
				// that exception.
				case "--seed": UnityEngine.Random.InitState(int.Parse(args[i + 1])); break;
				case "--script": script = args[i + 1]; break;
				default: Console.Error.WriteLine("usage: host [--data DIR] [--seed N] [--script FILE]"); return 2;
			}
		}
		EngineHost.DataPath = Path.GetFullPath(data);

		// Every scene is registered before the first LoadScene, and each gets its index from
		// SceneList.ID.
		EngineHost.RegisterScene("Splash", (int)SceneList.ID.Splash, SplashScene.Build);
		EngineHost.RegisterScene("Manager", (int)SceneList.ID.Manager, ManagerScene.Build);
		EngineHost.RegisterScene("UI", (int)SceneList.ID.UI, UIScene.Build);
		EngineHost.RegisterScene("MainRoom", (int)SceneList.ID.MainRoom, MainRoomScene.Build);

		// If building Splash throws, the error is printed and the command loop still runs.
		Try(() => SceneManager.LoadScene("Splash"));

		TextReader input = script != null ? new StreamReader(script) : Console.In;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped before the echo.
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// quit leaves the loop without calling Run, and EngineHost.Quit still runs afterwards,
			// just as it does at the end of input.
			if (line == "quit") break;
			Try(() => Run(line));
		}
		Try(EngineHost.Quit);
		return 0;
	}

	static void Run(string line)
	{
		// The line splits into at most three parts, so the text keeps its spaces: "type Name hello
		// world" gives w[2] = "hello world".
		string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1] : null;
		switch (w[0])
		{
			// Invariant culture makes "0.5" parse the same in every locale.
			case "wait": EngineHost.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
			case "tap": Tap(arg); break;
			case "type": Type(arg, w.Length > 2 ? w[2] : ""); break;
			case "pick": Pick(arg, w.Length > 2 ? int.Parse(w[2]) : 0); break;
			case "screen": Console.Write(EngineHost.DumpScreen()); break;
			case "look": Look(arg); break;
			case "pause": EngineHost.Pause(true); break;
			case "resume": EngineHost.Pause(false); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
	}

	static GameObject Find(string cmd, string name)
	{
		// A command with no name gets null here, prints "tap: no " and returns null.
		GameObject go = name == null ? null : EngineHost.Find(name);
		if (go == null) Console.WriteLine(cmd + ": no " + name);
		return go;
	}

	static void Tap(string name)
	{
		GameObject go = Find("tap", name);
		if (go == null) return;
		Button button = go.GetComponent<Button>();
		// The checks run in order: no Button, then the component is disabled, then not
		// interactable. Only a button that passes all three is clicked.
		if (button == null) Console.WriteLine("tap: " + name + " is not a button");
		else if (!button.enabled) Console.WriteLine("tap: " + name + " is disabled");
		else if (!button.interactable) Console.WriteLine("tap: " + name + " is not interactable");
		else
		{
			// The finally block advances one frame even when a listener throws, and that exception
			// then reaches Try in Main.
			try { button.onClick.Invoke(); }
			finally { EngineHost.Frame(); }
		}
	}

	static void Type(string name, string text)
	{
		GameObject go = Find("type", name);
		if (go == null) return;
		// The InputField may sit on the object itself or on any child, including inactive
		// children.
		InputField field = go.GetComponent<InputField>() ?? go.GetComponentInChildren<InputField>(true);
		if (field == null) Console.WriteLine("type: " + name + " has no InputField");
		else field.text = text;
	}

	static void Pick(string name, int value)
	{
		GameObject go = Find("pick", name);
		if (go == null) return;
		ListBox box = go.GetComponent<ListBox>() ?? go.GetComponentInChildren<ListBox>(true);
		if (box == null) Console.WriteLine("pick: " + name + " has no ListBox");
		else box.valueInt = value;
	}

	static void Look(string name)
	{
		GameObject go = Find("look", name);
		if (go == null) return;
		// Only x and y are printed, for example "Bed at (12.5, -3) scale (1, 1)".
		string s = name + " at " + V(go.transform.localPosition) + " scale " + V(go.transform.localScale);
		RawImage raw = go.GetComponent<RawImage>();
		if (raw != null && raw.texture != null) s += " texture " + raw.texture.width + "x" + raw.texture.height;
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null) s += " \"" + mesh.text + "\"";
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.sprite != null) s += " sprite " + sprite.sprite.rect.width + "x" + sprite.sprite.rect.height;
		Console.WriteLine(s);
	}

	static string V(Vector3 v)
	{
		var c = System.Globalization.CultureInfo.InvariantCulture;
		// With "0.##", 1.234 prints as "1.23" and 2 prints as "2".
		return "(" + v.x.ToString("0.##", c) + ", " + v.y.ToString("0.##", c) + ")";
	}

	/// <summary>Unity logs an exception thrown by game code and keeps running; so does the host.</summary>
	static void Try(Action action)
	{
		try { action(); }
		catch (Exception e)
		{
			Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			// At most the first eight lines of the stack trace are printed, and blank lines among
			// them are skipped.
			string[] trace = (e.StackTrace ?? "").Split('\n');
			for (int i = 0; i < trace.Length && i < 8; i++)
				if (trace[i].Trim().Length > 0) Console.WriteLine("  " + trace[i].Trim());
		}
	}
}
