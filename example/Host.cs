// Stands in for the Unity player: sets the screen, registers the scenes (Scenes.cs stands in for
// the scene files), loads scene 0, runs frames of 1/60 s and takes typed commands, one a line:
//   frames N | touch X | release | back | press NAME | send NAME METHOD [ARG] | swipe NAME left|right | show
// Names with spaces go in double quotes where more words follow them.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float frame = 1 / 60f;

	/// <summary>prefs: the file the saves are kept in, or null to keep them in memory.</summary>
	public static void Start(string prefs)
	{
		Screen.width = 1080;
		Screen.height = 1920;
		if (prefs != null) PlayerPrefs.Open(prefs);
		Scenes.Register();
		Engine.LoadScene(0);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(frame);
	}

	public static void Run(string line)
	{
		string[] w = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (w.Length == 0) return;
		string rest = string.Join(" ", w.Skip(1));
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			case "touch": Input.touches = new[] { new Touch { position = new Vector2(float.Parse(w[1]) * Screen.width, Screen.height * 0.2f) } }; break;
			case "release": Input.touches = new Touch[0]; break;
			case "back": Input.ReleaseKey(KeyCode.Escape); break;
			case "press":
				GameObject pressed = Find(rest);
				if (pressed.GetComponent<Button>() != null) pressed.GetComponent<Button>().onClick.Invoke();
				else if (pressed.GetComponent<Toggle>() != null) pressed.GetComponent<Toggle>().isOn = !pressed.GetComponent<Toggle>().isOn;
				else throw new ArgumentException(rest + " has no Button or Toggle");
				break;
			case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null); break;
			case "swipe": Swipe(Find(string.Join(" ", w.Skip(1).SkipLast(1))), w.Last() == "left" ? -1 : 1); break;
			case "show":
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
					if (t.enabled && t.text != "") Console.WriteLine(t.name + ": " + t.text.Replace("\n", " | "));
				break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	static object Arg(string s)
	{
		if (int.TryParse(s, out int i)) return i;
		if (float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) return f;
		if (bool.TryParse(s, out bool b)) return b;
		return s;
	}

	/// <summary>A finger dragged 300 px across the object over six frames.</summary>
	static void Swipe(GameObject g, int direction)
	{
		PointerEventData data = new PointerEventData { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
		g.GetComponent<IBeginDragHandler>().OnBeginDrag(data);
		for (int i = 0; i < 6; i++)
		{
			data.delta = new Vector2(direction * 50, 0);
			data.position += data.delta;
			g.GetComponent<IDragHandler>().OnDrag(data);
			Engine.Frame(frame);
		}
		g.GetComponent<IEndDragHandler>().OnEndDrag(data);
		Engine.Frame(frame);
	}

	static void Main()
	{
		Start(Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try { Run(line); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		PlayerPrefs.Save();
	}
}
