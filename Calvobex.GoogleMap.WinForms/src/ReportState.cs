/*
 * Holds a palette grade and an update time. The pair can be copied from another instance, or
 * written to a binary stream as a tick count followed by one byte and read back.
 */
using System;
using System.IO;

internal class ReportState : SerializableBase
{
    internal PaletteOption Grade { get; set; }

    internal DateTime Updated { get; set; }

    internal ReportState()
    {
        this.Grade = PaletteOption.Red;
        this.Updated = DateTime.UtcNow;
    }

    internal void CopyFrom(ReportState other)
    {
        // A null source leaves both values unchanged.
        bool isNull = other == null;
        if (!isNull)
        {
            this.Grade = other.Grade;
            this.Updated = other.Updated;
        }
    }

    internal override void Serialize(BinaryWriter writer)
    {
        writer.Write(this.Updated.Ticks);
        // The grade is stored as a single byte after the eight-byte tick count.
        writer.Write((byte)this.Grade);
    }

    internal override void Deserialize(BinaryReader reader)
    {
        // The kind is not part of the stored data, so values read back carry
        // DateTimeKind.Unspecified rather than the UTC kind that the constructor sets.
        this.Updated = new DateTime(reader.ReadInt64(), DateTimeKind.Unspecified);
        this.Grade = (PaletteOption)reader.ReadByte();
    }

    public override int GetHashCode()
    {
        PaletteOption grade = this.Grade;
        DateTime updated = this.Updated;
        return grade.GetHashCode() ^ updated.GetHashCode();
    }
}
