using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, with empty saves in memory, the game's statics
/// as they were at the start of the run, and the printed lines captured.
/// </summary>
public abstract class GameTest
{
	static Dictionary<FieldInfo, object> statics;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		IEnumerable<FieldInfo> fields = typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly && !f.FieldType.IsGenericType);
		if (statics == null) statics = fields.ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> f in statics) f.Key.SetValue(null, f.Value);
		Console.SetOut(output);
	}

	protected void Start() { Host.Start(null); }
	protected static void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static T Child<T>(string name, string path) where T : class { return GameObject.Find(name).transform.Find(path).GetComponent<T>(); }
	protected static string Text(string name) { return Find<Text>(name).text; }
	protected static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o); }
	protected static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static).Invoke(o, args); }

	/// <summary>From the title, or straight on where the menus are already loaded.</summary>
	protected void MainMenu()
	{
		if (Find("Mainmenu") != null) return;
		Start();
		Run("frames 160", "press Game Title", "frames 70");
	}

	protected void OpenMenu(string button)
	{
		MainMenu();
		Run("press " + button, "frames 100");
	}

	/// <summary>Plays a journey level from the menus with the tutorial already seen, finger held.</summary>
	protected void StartJourney(int level)
	{
		PlayerPrefs.SetInt("Tutorial_Mode", 0);
		OpenMenu("Journey");
		Run("press level " + level, "frames 10", "press Start", "frames 90", "touch 0.5");
	}

	protected void StartSurvival(int level)
	{
		PlayerPrefs.SetInt("Tutorial_Mode", 0);
		OpenMenu("Survival");
		Find<Menu_Horizontal_Rect>("Survival Levels").Set_Custom_Screen(level + 1);
		Run("frames 5", "press Select Level", "frames 30", "press Play", "frames 90", "touch 0.5");
	}

	protected static Transform Ship() { return GameObject.FindGameObjectWithTag("ship").transform; }

	/// <summary>A block on the ship's collision layer, as an obstacle holds it: a collider child.</summary>
	protected static GameObject Block(Vector3 at)
	{
		GameObject block = new GameObject("Block");
		GameObject child = new GameObject("Collider");
		child.layer = 8;
		child.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		child.transform.SetParent(block.transform, false);
		block.transform.position = at;
		return block;
	}
}
