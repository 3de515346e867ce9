using System;
using System.IO;

/// <summary>
/// The fields every state writes and reads, in declaration order, before those of the derived
/// records (see <see cref="RecordBase"/> and <see cref="IntegerValueRecord"/>).
/// </summary>
internal abstract partial class StateBase
{
    internal override void Serialize(BinaryWriter writer)
    {
        writer.Write(Kind);
        writer.Write(Tag);
        writer.Write(Title ?? string.Empty);
        writer.Write(Label ?? string.Empty);
        writer.Write(StartTime.Ticks);
        writer.Write(EndTime.Ticks);
        writer.Write(Index);
        Details.Serialize(writer);
        Info.Serialize(writer);
    }

    internal override void Deserialize(BinaryReader reader)
    {
        Kind = reader.ReadByte();
        Tag = reader.ReadInt16();
        Title = reader.ReadString();
        Label = reader.ReadString();
        StartTime = new DateTime(reader.ReadInt64());
        EndTime = new DateTime(reader.ReadInt64());
        Index = reader.ReadInt32();
        Details.Deserialize(reader);
        Info.Deserialize(reader);
    }
}
