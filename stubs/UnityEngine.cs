// Stand-in for the Unity engine, which is not rebuilt and does not run here: only the members that the
// game's scripts call, and the few that example/Host needs to drive them as Unity would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		private static List<KeyValuePair<float, Action>> invokes = new List<KeyValuePair<float, Action>>();

		public void Invoke(string methodName, float time)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			invokes.Add(new KeyValuePair<float, Action>(Time.time + time, delegate { method.Invoke(this, null); }));
		}

		public static void RunDueInvokes()
		{
			List<KeyValuePair<float, Action>> due = invokes.Where(i => i.Key <= Time.time).OrderBy(i => i.Key).ToList();
			invokes.RemoveAll(i => i.Key <= Time.time);
			foreach(KeyValuePair<float, Action> i in due)
			{
				i.Value();
			}
		}

		public static void DropInvokes()
		{
			invokes.Clear();
		}
	}

	public class GameObject
	{
		/// <summary>
		/// Starts false in this stub, unlike Unity, where a GameObject made with new is active.
		/// </summary>
		public bool activeSelf { get; private set; }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class AudioSource
	{
		public string name;

		public void Play()
		{
			Console.WriteLine("sound: " + name);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
		/// <summary>
		/// A plain field that Host advances; in Unity Time.time is read-only and kept by the
		/// engine.
		/// </summary>
		public static float time;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		private const string path = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values
		{
			get
			{
				if(values == null)
				{
					values = new Dictionary<string, int>();
					if(File.Exists(path))
					{
						foreach(string line in File.ReadAllLines(path))
						{
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static string levelToLoad;
		public static bool quitRequested;

		/// <summary>
		/// Only prints and records the name for Host to load, whereas Unity loads the scene itself.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Console.WriteLine("load scene: " + name);
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		public static void Quit()
		{
			PlayerPrefs.Save();
			quitRequested = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}
