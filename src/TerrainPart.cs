/// <summary>
/// One part of the road, numbered from the start.
/// </summary>
public class TerrainPart
{
	public int IndexNumber { get; set; }
}
