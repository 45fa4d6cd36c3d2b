// Stand-in for the Unity 4 engine (UnityEngine): time, screen, input, scene loading, saved
// settings, resources, the log, and the achievement service. The host (player/) sets what the
// device would: the time, the screen size, the key pressed, and where PlayerPrefs are kept.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;

		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 640;

		public static int height = 960;
	}

	public static class Input
	{
		/// <summary>
		/// Set by the host: the key pressed this frame.
		/// </summary>
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && key == keyDown;
		}
	}

	public static class Application
	{
		/// <summary>
		/// The scene asked for; the host opens it at the end of the frame.
		/// </summary>
		public static string levelToLoad;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}

		/// <summary>
		/// For the host: reads what an earlier start saved in the file ("key=value" a line).
		/// </summary>
		public static void Load(string path)
		{
			DeleteAll();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				int equals = line.LastIndexOf('=');
				ints[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
			}
		}

		public static void Save(string path)
		{
			File.WriteAllLines(path, ints.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// Resources/&lt;path&gt;.png as a Texture2D, .ttf as a Font, named by the path; null where
		/// there is no such file.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.GetDirectoryName(Path.Combine(root, path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
			{
				switch (Path.GetExtension(file))
				{
					case ".png":
						return new Texture2D { name = path };
					case ".ttf":
						return new Font { name = path };
				}
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds)
		{
		}
	}

	/// <summary>
	/// The achievement service: it records what was reported and answers that it took it.
	/// </summary>
	public static class Social
	{
		public static readonly List<string> reported = new List<string>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.Add(achievementID);
			callback(true);
		}
	}
}
