/*
 * Extends the inherited state with a major and a minor number, which are serialized, compared and
 * hashed after the base state's own values.
 */
using System.IO;

internal abstract class RecordBase : StateBase
{
    internal int Major { get; set; }

    internal int Minor { get; set; }

    internal RecordBase(OrientationOption orientation) : base(orientation)
    {
    }

    internal override void Serialize(BinaryWriter writer)
    {
        base.Serialize(writer);
        // These are written after the base fields, so Deserialize must read them back in that same
        // order.
        writer.Write(this.Major);
        writer.Write(this.Minor);
    }

    internal override void Deserialize(BinaryReader reader)
    {
        base.Deserialize(reader);
        this.Major = reader.ReadInt32();
        this.Minor = reader.ReadInt32();
    }

    public override bool Equals(object obj)
    {
        RecordBase other = obj as RecordBase;
        // Two records are equal only when the base comparison holds and both numbers match.
        return other != null && base.Equals(obj) && this.Major == other.Major && this.Minor == other.Minor;
    }

    public override int GetHashCode()
    {
        int hash = base.GetHashCode();
        int major = this.Major;
        int num = hash ^ major.GetHashCode();
        int minor = this.Minor;
        return num ^ minor.GetHashCode();
    }
}
