using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: opens a scene from the scene table, sends the scripts their messages
/// frame by frame in Unity's order, and tells what a screen would show.
/// </summary>
public static class Host
{
	public const float FrameTime = 1f / 30;

	public static string SceneName { get; private set; }

	public static readonly List<GameObject> Objects = new List<GameObject>();

	private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>
	/// Destroys the objects of the scene that is left, builds the new one and wakes its objects.
	/// </summary>
	public static void Open(string scene)
	{
		foreach (MonoBehaviour behaviour in SceneBehaviours())
			Call(behaviour, "OnDestroy");
		foreach (GameObject gameObject in Objects)
			Object.Destroy(gameObject);
		Objects.Clear();
		started.Clear();

		SceneName = scene;
		Scenes.Table[scene]();
		foreach (MonoBehaviour behaviour in SceneBehaviours())
			Call(behaviour, "Awake");
	}

	private static MonoBehaviour[] SceneBehaviours()
	{
		return Objects.SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).ToArray();
	}

	/// <summary>
	/// Runs n frames; a frame that opens a scene is followed by the new scene's first frame.
	/// </summary>
	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			while (Frame())
			{
			}
		}
	}

	/// <summary>
	/// A tap at x, y pixels from the top left; it runs its frame and the next, which shows what it did.
	/// </summary>
	public static void Tap(float x, float y)
	{
		GUI.tap = new Vector2(x, y);
		Frames(2);
	}

	/// <summary>
	/// Scrolls the list in the middle of the screen by dy pixels (down when positive).
	/// </summary>
	public static void Scroll(float dy)
	{
		GUI.scrollPoint = new Vector2(Screen.width / 2f, Screen.height / 2f);
		GUI.scrollDelta = dy;
		Frames(2);
	}

	public static void Key(KeyCode key)
	{
		Input.keyDown = key;
		Frames(2);
	}

	/// <summary>
	/// One frame: Start where it is due, Update, OnGUI, then the scene that was asked for. Says
	/// whether it opened one.
	/// </summary>
	private static bool Frame()
	{
		Time.deltaTime = FrameTime;
		Time.time += FrameTime;

		// Start comes before a behaviour's first Update or OnGUI, also when it is shown mid-frame.
		foreach (string message in new[] { "Start", "Update", "OnGUI" })
		{
			if (message == "OnGUI")
				GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (started.Add(behaviour))
					Call(behaviour, "Start");
				if (message != "Start")
					Call(behaviour, message);
			}
		}
		GUI.tap = null;
		GUI.scrollDelta = 0;
		Input.keyDown = KeyCode.None;

		string level = Application.levelToLoad;
		if (level == null)
			return false;
		Application.levelToLoad = null;
		Open(level);
		return true;
	}

	/// <summary>
	/// The enabled behaviours of the objects that are active when their turn comes.
	/// </summary>
	private static IEnumerable<MonoBehaviour> Behaviours()
	{
		return Objects.ToArray().Where(gameObject => gameObject.activeSelf)
			.SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>()).Where(behaviour => behaviour.enabled);
	}

	private static void Call(MonoBehaviour behaviour, string message)
	{
		MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
		if (method != null)
			method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	/// <summary>
	/// The scene, each active object with its position (and a GUITexture's texture and alpha),
	/// and every label and button the last frame drew.
	/// </summary>
	public static string Show()
	{
		List<string> lines = new List<string> { "scene " + SceneName };
		foreach (GameObject gameObject in Objects.Where(gameObject => gameObject.activeSelf))
		{
			string line = gameObject.name + " " + gameObject.transform.position;
			GUITexture texture = gameObject.GetComponent<GUITexture>();
			if (texture != null)
				line += string.Format(" texture {0} alpha {1:0.00}", texture.texture ? texture.texture.name : "none", texture.color.a);
			lines.Add(line);
		}
		lines.AddRange(GUI.drawn.Select(record => record.ToString()));
		return string.Join("\n", lines);
	}
}
