/// <summary>
/// Mutable value types for a typed result, a point and a size.
/// </summary>
internal struct TypedValue
{
    public ResultKindOption Kind;
    public object Value;
}

internal struct Coordinate
{
    public int X;
    public int Y;
}

internal struct Size2D
{
    public int Width;
    public int Height;
}
