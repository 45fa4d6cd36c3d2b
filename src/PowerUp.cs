using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A power-up's pick-up on the road: when the runner reaches it, that power-up starts.
/// </summary>
public class PowerUp : MonoBehaviour
{
	public enum PowerUpType
	{
		None,
		GoldenStaff,
		WormHole,
		WineBooster,
		TigerClaw
	}

	/// <summary>
	/// Seconds at level 0, and what each store level adds.
	/// </summary>
	private const float BaseDuration = 5f;
	private const float DurationPerLevel = 2f;

	private static readonly Dictionary<PowerUpType, float> durations = new Dictionary<PowerUpType, float>();

	public PowerUpType type;

	public float pickUpDistance = 1.5f;

	public static float GetDuration(PowerUpType type)
	{
		float duration;
		return durations.TryGetValue(type, out duration) ? duration : BaseDuration;
	}

	public static void SetPowerUpDurationTimeForPowerUpType(PowerUpType type, int level)
	{
		durations[type] = BaseDuration + level * DurationPerLevel;
	}

	/// <summary>
	/// A new game starts from the level saved by the store (the "&lt;Id&gt;Level" key).
	/// </summary>
	void Start()
	{
		SetPowerUpDurationTimeForPowerUpType(type, PlayerPrefs.GetInt(type + StoreMenuController.LevelPlayerPrefsPostfix, 0));
	}

	void Update()
	{
		if (Vector3.Distance(PersonController.PlayerPosition, transform.position) > pickUpDistance)
			return;

		PersonController.Instance.StartPowerUp(type, GetDuration(type));
		gameObject.SetActive(false);
	}
}
