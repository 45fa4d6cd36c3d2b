using UnityEngine;

public class ObstaclesController : MonoBehaviour
{
	public static ObstaclesController Instance;

	/// <summary>
	/// The terrain parts (IndexNumber) of the tutorial's obstacles; set in the scene.
	/// </summary>
	public int[] tutorialObstaclePositions;

	void Awake()
	{
		Instance = this;
	}
}
