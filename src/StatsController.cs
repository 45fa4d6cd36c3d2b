using UnityEngine;

/// <summary>
/// The player's chips (the gems of the store), kept in PlayerPrefs.
/// </summary>
public class StatsController : MonoBehaviour
{
	private const string TotalBottlesKey = "TotalBottles";

	public static StatsController Instance;

	public int TotalBottles
	{
		get { return PlayerPrefs.GetInt(TotalBottlesKey); }
	}

	void Awake()
	{
		Instance = this;
	}

	public void BuyBottleOnStore(int count)
	{
		PlayerPrefs.SetInt(TotalBottlesKey, TotalBottles + count);
	}

	public void RewardBottle(int count)
	{
		BuyBottleOnStore(count);
	}

	/// <summary>
	/// Takes count chips, or takes none and says false when there are fewer.
	/// </summary>
	public static bool TakeBottleLikeGameCoins(int count)
	{
		int total = PlayerPrefs.GetInt(TotalBottlesKey);
		if (total < count)
			return false;

		PlayerPrefs.SetInt(TotalBottlesKey, total - count);
		return true;
	}

	/// <summary>
	/// Shows an Ok dialog on the menu screen that is up; a scene without menus logs it.
	/// </summary>
	public void showDialog(string header, string text)
	{
		if (SelectModeSceneController.Instance)
			SelectModeSceneController.Instance.CurrentMenu.ShowDialog(header, text, MenuScreen.DialogInfo.DialogButtonsType.Ok);
		else
			Debug.Log(header + ": " + text);
	}
}
