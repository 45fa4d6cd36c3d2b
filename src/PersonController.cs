using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The runner: runs forward along the road while not stopped or paused, and stops at its end.
/// </summary>
public class PersonController : MonoBehaviour
{
	/// <summary>
	/// Saved as int (the "PlayerVehicle" key): keep the order.
	/// </summary>
	public enum PlayerVehicle
	{
		None,
		TheFatDragon,
		HoverBoard,
		StolenCape,
		UFOFromPluto
	}

	public static PersonController Instance;

	public static Vector3 PlayerPosition;

	public static bool stopped;

	public float ForwardMovingSpeed = 60f;

	/// <summary>
	/// When each power-up that was picked up runs out.
	/// </summary>
	private readonly Dictionary<PowerUp.PowerUpType, float> powerUpEndTimes = new Dictionary<PowerUp.PowerUpType, float>();

	public TerrainPart CurrentTerrainPart
	{
		get { return TerrainController.Instance.GetPartAt(PlayerPosition.z); }
	}

	void Awake()
	{
		Instance = this;
		stopped = false;
		PlayerPosition = transform.position;
	}

	void Update()
	{
		if (stopped || GameController.IsPaused)
			return;

		transform.position += new Vector3(0, 0, ForwardMovingSpeed * Time.deltaTime);
		PlayerPosition = transform.position;
		stopped = CurrentTerrainPart == TerrainController.Instance.LastPart;
	}

	public void StartPowerUp(PowerUp.PowerUpType type, float duration)
	{
		powerUpEndTimes[type] = Time.time + duration;
	}

	public bool IsPowerUp(PowerUp.PowerUpType type)
	{
		float endTime;
		return powerUpEndTimes.TryGetValue(type, out endTime) && Time.time < endTime;
	}
}
