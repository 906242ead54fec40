/// <summary>
/// Defines the move method of the character
/// </summary>
public enum eMoveMethod
{
    LeftRight,
    UpDown,
    /// <summary>
    /// Each circular name gives the plane of motion and its direction of travel.
    /// </summary>
    CircularXY_Clockwise,
    CircularXY_CounterClockwise,
    CircularXZ_Clockwise,
    CircularXZ_CounterClockwise,
    CircularYZ_Clockwise,
    CircularYZ_CounterClockwise
}
#pragma warning restore 1591
