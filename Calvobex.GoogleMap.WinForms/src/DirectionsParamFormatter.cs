/// <summary>
/// Declares an internal class with no members; it formats nothing itself.
/// </summary>
internal class DirectionsParamFormatter
{
}
