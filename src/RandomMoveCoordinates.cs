/// <summary>
/// Enum picking which axes, if any, random movement uses.
/// </summary>
public enum RandomMoveCoordinates
{
	None = 0,
	XY = 1,
	XZ = 2,
	YZ = 3,
	XYZ = 4,
}
