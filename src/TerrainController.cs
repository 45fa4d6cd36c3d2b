/*
 * Lays the road out as numbered parts built in Awake, and maps a z position to its part.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The road: partsCount parts of partLength each, along z from 0.
/// </summary>
public class TerrainController : MonoBehaviour
{
	public static TerrainController Instance;

	public float roadWidth = 6f;

	public float partLength = 10f;

	public int partsCount = 340;

	private readonly List<TerrainPart> parts = new List<TerrainPart>();

	public TerrainPart LastPart
	{
		get { return parts[parts.Count - 1]; }
	}

	void Awake()
	{
		Instance = this;
		for (int i = 0; i < partsCount; i++)
			parts.Add(new TerrainPart { IndexNumber = i });
	}

	public TerrainPart GetPartAt(float z)
	{
		// Truncates, then clamps: z 3395 gives part 339, the last. Any z before 0 gives part 0,
		// and any z past the end gives the last part.
		return parts[Math.Max(0, Math.Min(parts.Count - 1, (int)(z / partLength)))];
	}
}
