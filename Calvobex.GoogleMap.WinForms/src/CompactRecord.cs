/// <summary>
/// A record that passes the bottom orientation to its base and adds no members.
/// </summary>
internal class CompactRecord : RecordBase
{
    internal CompactRecord() : base(OrientationOption.Bottom)
    {
    }
}
