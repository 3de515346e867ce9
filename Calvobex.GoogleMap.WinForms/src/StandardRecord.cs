/// <summary>
/// A record that passes the right orientation to its base and adds nothing else.
/// </summary>
internal class StandardRecord : RecordBase
{
    internal StandardRecord() : base(OrientationOption.Right)
    {
    }
}
