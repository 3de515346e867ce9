/// <summary>
/// Static table classes, each pairing an int code array with a byte array, with NameTables and
/// TextTables adding a string array. Being static readonly, each array reference can be set only by
/// its own class's initializers or static constructor, but the elements stay writable, so changing
/// one alters it for every reader.
/// </summary>
internal static class LengthTables
{
    internal static readonly int[] CodeLengths;
    internal static readonly byte[] CodeBytes;
}

internal static class DistanceTables
{
    internal static readonly int[] DistanceCodes;
    internal static readonly byte[] DistanceBytes;
}

internal static class OffsetTables
{
    internal static readonly int[] OffsetCodes;
    internal static readonly byte[] OffsetBytes;
}

internal static class NameTables
{
    internal static readonly int[] NameCodes;
    internal static readonly byte[] NameBytes;
    internal static readonly string[] NameStrings;
}

internal static class HeaderTables
{
    internal static readonly int[] HeaderCodes;
    internal static readonly byte[] HeaderBytes;
}

internal static class ChecksumTables
{
    internal static readonly int[] ChecksumCodes;
    internal static readonly byte[] ChecksumBytes;
}

internal static class MaskTables
{
    internal static readonly int[] MaskCodes;
    internal static readonly byte[] MaskBytes;
}

internal static class TextTables
{
    internal static readonly int[] TextCodes;
    internal static readonly byte[] TextBytes;
    internal static readonly string[] TextStrings;
}
