using UnityEngine;

/// <summary>
/// The game scene's screens (DeathScreen, Pause, InGame) are its children; it holds the fonts of
/// the death screen.
/// </summary>
public class UIController : MonoBehaviour
{
	public static UIController Instance;

	public Font deathScreenScoreFont;

	public Font deathScreenTextFont;

	void Awake()
	{
		Instance = this;
	}
}
