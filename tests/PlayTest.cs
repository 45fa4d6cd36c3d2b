using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays as the player does, through its scene table and frame loop: each test starts with no
/// saved settings or reports on a 640x960 screen, with the app store unpaid, and reads the log.
/// </summary>
public abstract class PlayTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	private readonly TextWriter console = Console.Out;

	protected PlayTest()
	{
		PlayerPrefs.DeleteAll();
		Social.reported.Clear();
		Screen.width = 640;
		Screen.height = 960;
		Soomla.Store.AppStore.answersPaid = false;
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Soomla.Store.AppStore.answersPaid = false;
	}

	protected static int Gems
	{
		get { return StatsController.Instance.TotalBottles; }
	}

	protected static void Open(string scene)
	{
		Host.Open(scene);
		Host.Frames(1);
	}

	/// <summary>
	/// The menu scene with that many gems, at its main menu.
	/// </summary>
	protected static void OpenMenu(int gems = 0)
	{
		PlayerPrefs.SetInt("TotalBottles", gems);
		Open("MenuScene");
	}

	protected static GameObject Find(string name)
	{
		return Host.Objects.Single(gameObject => gameObject.name == name);
	}

	protected static bool Shows(string text)
	{
		return GUI.drawn.Any(record => record.text == text);
	}

	protected static Rect Drawn(string text)
	{
		return GUI.drawn.First(record => record.text == text).rect;
	}

	protected static void Tap(string text)
	{
		Rect rect = Drawn(text);
		Host.Tap(rect.x + rect.width / 2, rect.y + rect.height / 2);
	}
}
