using System;
using UnityEngine;

/// <summary>
/// Starts the game as the device would: dotnet run --project player [-- SCENE] [-screen-width W
/// -screen-height H], then reads commands from standard input, one a line (see README.md).
/// PlayerPrefs are kept in PlayerPrefs.txt in the working folder.
/// </summary>
public static class Program
{
	private const string PlayerPrefsFile = "PlayerPrefs.txt";

	public static void Main(string[] args)
	{
		string scene = "loading";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "-screen-width")
				Screen.width = int.Parse(args[++i]);
			else if (args[i] == "-screen-height")
				Screen.height = int.Parse(args[++i]);
			else
				scene = args[i];
		}

		PlayerPrefs.Load(PlayerPrefsFile);
		Host.Open(scene);
		Host.Frames(1);

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("Exception: " + e);
			}
		}
		PlayerPrefs.Save(PlayerPrefsFile);
	}

	/// <summary>
	/// A tap, scroll, key or message is handled in one frame; the next shows what it did.
	/// </summary>
	private static void Command(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				Host.Tap(float.Parse(words[1]), float.Parse(words[2]));
				break;
			case "scroll":
				Host.Scroll(float.Parse(words[1]));
				break;
			case "key":
				Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "send":
				foreach (GameObject gameObject in Host.Objects.ToArray())
				{
					if (gameObject.activeSelf)
						gameObject.SendMessage(words[1]);
				}
				Host.Frames(2);
				break;
			case "frames":
				Host.Frames(int.Parse(words[1]));
				break;
			case "show":
				Console.WriteLine(Host.Show());
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}
}
