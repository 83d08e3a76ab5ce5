/// <summary>
/// Representation the position of the touch
/// </summary>
public enum TouchPosition
{
    /// <summary>
    /// Values are implicit, 0 to 8 in listed order, so reordering changes stored values.
    /// </summary>
    Top, Middle, Bottom,
    TopLeft, TopRight, MiddleLeft,
    MiddleRight, BottomLeft, BottomRight
}
