using UnityEngine;

/// <summary>
/// The state of the game that is played.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// A game is a tutorial until Tutorial saves the "Tutorial" key as 0.
	/// </summary>
	public static bool IsTutorial;

	public static bool IsSurvival;

	public static bool IsPaused;

	void Awake()
	{
		IsTutorial = PlayerPrefs.GetInt("Tutorial", 1) == 1;
		IsPaused = false;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			IsPaused = !IsPaused;
	}
}
