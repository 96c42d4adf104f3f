/// <summary>
/// Water movement options numbered zero to three: directional, island, flowmap and still.
/// </summary>
public enum WaterMovementType
{
    directional = 0,
    island = 1,
    flowmap = 2,
    still = 3,
}
