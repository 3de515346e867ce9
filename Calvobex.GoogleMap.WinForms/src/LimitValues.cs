/// <summary>
/// Two integer constants: a lower bound of 1 and an upper bound of 0x16.
/// </summary>
internal static class LimitValues
{
    internal const int LowerLimit = 1, UpperLimit = 0x16;
}
