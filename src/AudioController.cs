using UnityEngine;

/// <summary>
/// Plays the click of the menus' buttons.
/// </summary>
public class AudioController : MonoBehaviour
{
	public AudioClip buttonClick;

	private static AudioController instance;

	void Awake()
	{
		instance = this;
	}

	public static bool ButtonSound(Rect rect, string text)
	{
		return ButtonSound(rect, text, GUI.skin.button);
	}

	/// <summary>
	/// A GUI.Button that clicks when it is pressed.
	/// </summary>
	public static bool ButtonSound(Rect rect, string text, GUIStyle style)
	{
		if (!GUI.Button(rect, text, style))
			return false;

		if (instance)
			instance.GetComponent<AudioSource>().PlayOneShot(instance.buttonClick);
		return true;
	}
}
