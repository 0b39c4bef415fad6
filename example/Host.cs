// Does Unity's part for the game's scripts, and no more: builds a scene's objects, runs its frames, turns each
// line typed on the input into a click, the back key or a value set by the game's other scripts, runs Invoke
// timers and loads the scene that Application.LoadLevel asks for.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
	/// <summary>
	/// Replaced on every LoadLevel; its public GameObject and Text fields are filled there by
	/// reflection, so tests and Frame always see the current scene's GUIManager.
	/// </summary>
	public GUIManager gui;

	/// <summary>
	/// The scene's scripts in the order they get Awake, Start and Update: GUIManager first, and
	/// GunHanddle last, added only in myScene.
	/// </summary>
	private List<MonoBehaviour> objects;

	/// <summary>
	/// The last text printed for each Text field name. Print writes a Text again only when its
	/// value differs from this. The map is cleared on each scene load, so every set Text is printed
	/// afresh.
	/// </summary>
	private Dictionary<string, string> printed = new Dictionary<string, string>();

	public static void Main()
	{
		Host host = new Host();
		// The first frame runs with an empty line, so one Update pass happens before the first
		// Print.
		host.LoadLevel("main menui");
		host.Frame("");
		host.Print();
		string line;
		// Ends once Application.Quit has set quitRequested, or when the input runs out.
		while(!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			host.Frame(line);
			host.Print();
		}
	}

	public void LoadLevel(string name)
	{
		// Pending Invoke timers belong to the old scene's objects, so they are dropped before the
		// new objects are built.
		MonoBehaviour.DropInvokes();
		printed.Clear();
		gui = new GUIManager();
		// Every public GameObject or Text field gets a fresh object; fields of other types keep
		// their defaults.
		foreach(FieldInfo field in typeof(GUIManager).GetFields())
		{
			if(field.FieldType == typeof(GameObject))
			{
				field.SetValue(gui, new GameObject());
			}
			else if(field.FieldType == typeof(Text))
			{
				field.SetValue(gui, new Text());
			}
		}
		GameManager game = new GameManager();
		// Only the scene named myScene starts in MISSION; any other name, including the startup
		// scene, starts at MENU.
		game.mainstate = name == "myScene" ? GameManager.MainStates.MISSION : GameManager.MainStates.MENU;
		SoundManager sound = new SoundManager();
		sound.buttonClick = new AudioSource();
		sound.buttonClick.name = "click";
		objects = new List<MonoBehaviour> { gui, game, new ScoreManager(), sound, new ads_code() };
		if(name == "myScene")
		{
			GunHanddle guns = new GunHanddle();
			guns.Guns = new Gun[]
			{
				new Gun { Clip = 5, Magazine = 2, ClipSize = 5 },
				new Gun { Clip = 7, Magazine = 3, ClipSize = 7 },
				new Gun { Clip = 10, Magazine = 3, ClipSize = 10 },
				new Gun { Clip = 12, Magazine = 4, ClipSize = 12 }
			};
			objects.Add(guns);
		}
		// All Awake calls finish before any Start, so a Start can rely on the instance fields that
		// other scripts set in their Awake.
		foreach(MonoBehaviour obj in objects)
		{
			Call(obj, "Awake");
		}
		foreach(MonoBehaviour obj in objects)
		{
			Call(obj, "Start");
		}
	}

	public void Frame(string line)
	{
		// A line is Escape, name=int, or a GUIManager method name. For example, "currentKills=4"
		// splits into [currentKills, 4] and sets that field.
		string[] pair = line.Trim().Split('=');
		int value;
		if(pair[0] == "Escape")
		{
			Input.keysDown.Add(KeyCode.Escape);
		}
		else if(pair.Length == 2 && int.TryParse(pair[1], out value))
		{
			Set(pair[0], value);
		}
		else if(pair[0] != "")
		{
			// Only public parameterless methods of GUIManager count as buttons. An unknown name is
			// reported, and the frame still runs.
			MethodInfo click = typeof(GUIManager).GetMethod(pair[0], Type.EmptyTypes);
			if(click == null)
			{
				Console.WriteLine("no button " + pair[0]);
			}
			else
			{
				click.Invoke(gui, null);
			}
		}
		foreach(MonoBehaviour obj in objects)
		{
			Call(obj, "Update");
		}
		// A key press lasts one frame, so GetKeyDown sees Escape only in the Update pass of the
		// line that typed it.
		Input.keysDown.Clear();
		// Each frame is half a second of game time scaled by timeScale. With timeScale 0 the clock
		// stops and Invoke timers never come due.
		Time.time += 0.5f * Time.timeScale;
		// Timers run after Update and after the clock moves. A 0.3-second Invoke set at time t is
		// due at t+0.3 and fires at the end of that same frame, since time is by then t+0.5.
		MonoBehaviour.RunDueInvokes();
		// A scene asked for during Update or by a timer loads only here, after the whole frame, so
		// the old scene's Update pass finishes first.
		if(Application.levelToLoad != null)
		{
			string level = Application.levelToLoad;
			Application.levelToLoad = null;
			LoadLevel(level);
		}
	}

	public void Print()
	{
		List<string> shown = new List<string>();
		List<string> changed = new List<string>();
		foreach(FieldInfo field in typeof(GUIManager).GetFields())
		{
			GameObject obj = field.GetValue(gui) as GameObject;
			Text text = field.GetValue(gui) as Text;
			// A shown GameObject is listed on every Print; a Text is printed only when non-null
			// and changed.
			if(obj != null && obj.activeSelf)
			{
				shown.Add(field.Name);
			}
			else if(text != null && text.text != null && printed.GetValueOrDefault(field.Name) != text.text)
			{
				printed[field.Name] = text.text;
				changed.Add(field.Name + ": " + text.text);
			}
		}
		Console.WriteLine("shown: " + string.Join(" ", shown));
		foreach(string line in changed)
		{
			Console.WriteLine(line);
		}
	}

	private void Set(string name, int value)
	{
		foreach(MonoBehaviour obj in objects)
		{
			// The first script, in objects order, with a public int field of that name takes the
			// value; fields of other types are passed over.
			FieldInfo field = obj.GetType().GetField(name);
			if(field != null && field.FieldType == typeof(int))
			{
				field.SetValue(obj, value);
				return;
			}
		}
		Console.WriteLine("no field " + name);
	}

	private static void Call(MonoBehaviour obj, string method)
	{
		// Non-public methods count too, such as GameManager's private Awake; a script without the
		// method is skipped.
		MethodInfo info = obj.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(info != null)
		{
			info.Invoke(obj, null);
		}
	}
}
