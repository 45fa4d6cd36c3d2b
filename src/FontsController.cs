/*
 * Picks a font size class from the screen height and loads matching fonts from a Resources
 * subfolder into the in-game and menu controllers. Start sets the static ResourcesFolder, then
 * assigns fonts only to the singletons that exist in the current scene. The button name font given
 * to BottlesMenuController is copied into its buttons during that controller's Start, so it only
 * reaches them if this Start runs first; the price font sits in the shared info object and applies
 * whenever it is set.
 */
using UnityEngine;

public class FontsController : MonoBehaviour
{
	public enum FontsSize
	{
		iPad,
		iPhone3gs,
		iPhone4,
	}

	private FontsSize size;

	public GUISkin menuSkin;

	public GUISkin inGameMenuSkin;

	public GUISkin optionsMenuSkin;

	public Font rightFont;

	public static string ResourcesFolder { get; private set; }
    private void Start()
    {
		// Thresholds are inclusive: 480 gives iPhone3gs, 1136 gives iPhone4, and 1536 gives iPad.
		if (Screen.height <= 520)
        {
			size = FontsSize.iPhone3gs;
		}
		else if (Screen.height <= 1200)
        {
			size = FontsSize.iPhone4;
		}
		else
        {
			size = FontsSize.iPad;
        }
 
		// Fonts are loaded by path as folder, slash, font name, for example iPhone_4/BADABB__.
		ResourcesFolder = GetFontsFolderName(size);

		// The implicit Unity bool check skips this block when the scene has no UIController.
		if (UIController.Instance)
		{
			UIController.Instance.deathScreenScoreFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Mido-score-big")) as Font;
			UIController.Instance.deathScreenTextFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "BADABB__")) as Font;
			UIController.Instance.transform.FindChild("DeathScreen").GetComponent<MenuScreen>().header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			UIController.Instance.transform.FindChild("Pause").GetComponent<MenuScreen>().header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;

			Tools.SetFont(UIController.Instance.transform.FindChild("InGame").FindChild("ScoreText").GetComponent<GUIText>(), Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Mido-score")) as Font);
			Tools.SetFont(UIController.Instance.transform.FindChild("InGame").FindChild("MultiplierText").GetComponent<GUIText>(), Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Mido-multiplier")) as Font);
		}

		if (SelectModeSceneController.Instance)
		{
			SelectModeSceneController.Instance.mainMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			SelectModeSceneController.Instance.locationMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			SelectModeSceneController.Instance.optionsMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			SelectModeSceneController.Instance.statsMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			SelectModeSceneController.Instance.storeMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;
			SelectModeSceneController.Instance.bottlesMenu.header.font = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Cartoonic_Massive_Regular")) as Font;

			// Three fonts go to the store menu controller, each loaded separately from the same
			// folder.
			SelectModeSceneController.Instance.storeMenu.GetComponent<StoreMenuController>().bottlesFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "Mido-score-big")) as Font;
			SelectModeSceneController.Instance.storeMenu.GetComponent<StoreMenuController>().buttonNameFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "BADABB__")) as Font;
			SelectModeSceneController.Instance.storeMenu.GetComponent<StoreMenuController>().descriptionFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "arial-price")) as Font;

			SelectModeSceneController.Instance.bottlesMenu.GetComponent<BottlesMenuController>().buttonNameFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "BADABB__")) as Font;
			SelectModeSceneController.Instance.bottlesMenu.GetComponent<BottlesMenuController>().buttonsInfo.priceFont = Resources.Load(string.Format("{0}/{1}", ResourcesFolder, "arial-price")) as Font;
		}
    }

    /// <summary>
    /// Maps each size to its Resources folder name; the default null is not reached from Start,
    /// which always sets one of the three values.
    /// </summary>
    private string GetFontsFolderName(FontsSize size)
    {
		switch (size)
        {
			case FontsSize.iPad:
				return "iPad";
			case FontsSize.iPhone3gs:
				return "iPhone_3gs";
			case FontsSize.iPhone4:
				return "iPhone_4";
			default:
				return null;
        }
    }

    private void Update()
    {
        
    }
}
