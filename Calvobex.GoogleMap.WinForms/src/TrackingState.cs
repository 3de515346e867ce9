/*
 * Tracks a palette level, a timestamp and a private identifier taken from a new GUID's hash.
 * Copying moves only the level and the timestamp, while serialization writes the ticks, then the
 * identifier, then the level byte.
 */
using System;
using System.IO;

internal class TrackingState : SerializableBase
{
    private int id;

    internal PaletteOption Level { get; set; }

    internal DateTime Stamp { get; set; }

    internal TrackingState()
    {
        // CopyFrom never copies this identifier, so it changes only through Deserialize.
        this.id = Guid.NewGuid().GetHashCode();
        this.Level = PaletteOption.Red;
        this.Stamp = DateTime.UtcNow;
    }

    internal void CopyFrom(TrackingState other)
    {
        bool isNull = other == null;
        if (!isNull)
        {
            this.Level = other.Level;
            this.Stamp = other.Stamp;
        }
    }

    internal override void Serialize(BinaryWriter writer)
    {
        writer.Write(this.Stamp.Ticks);
        writer.Write(this.id);
        writer.Write((byte)this.Level);
    }

    internal override void Deserialize(BinaryReader reader)
    {
        // Reads follow the write order: eight-byte ticks, four-byte id, then one-byte level.
        this.Stamp = new DateTime(reader.ReadInt64(), DateTimeKind.Unspecified);
        this.id = reader.ReadInt32();
        this.Level = (PaletteOption)reader.ReadByte();
    }
}
