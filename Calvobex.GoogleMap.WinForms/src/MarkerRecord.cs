/*
 * Binary-serializable marker record with a name, timestamp and visibility flag, plus two random
 * integers id and key fixed at construction. Serialize and Deserialize must keep the same field
 * order: id, name, ticks, visibility, key. Equality and CopyFrom cover only name, timestamp and
 * visibility.
 */
using System;
using System.Diagnostics;
using System.IO;

internal class MarkerRecord : SerializableBase
{
	private int id;

	private int key;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string name;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DateTime timestamp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isVisible;

	internal string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	internal DateTime Timestamp
	{
		get
		{
			return timestamp;
		}
		set
		{
			timestamp = value;
		}
	}

	internal bool IsVisible
	{
		get
		{
			return isVisible;
		}
		set
		{
			isVisible = value;
		}
	}

	internal MarkerRecord()
	{
		// id and key come from hashes of freshly generated GUIDs, so each instance gets random
		// values that are not guaranteed unique.
		Guid guid = Guid.NewGuid();
		id = guid.GetHashCode();
		guid = Guid.NewGuid();
		string text = guid.ToString();
		guid = Guid.NewGuid();
		key = (text + guid).GetHashCode();
		Name = string.Empty;
		Timestamp = DateHelper.GetDefaultDate();
		IsVisible = true;
	}

	internal bool IsNameEmpty()
	{
		return !string.IsNullOrEmpty(Name);
	}

	internal override void Serialize(BinaryWriter writer)
	{
		writer.Write(id);
		writer.Write(Name);
		writer.Write(Timestamp.Ticks);
		writer.Write(IsVisible);
		writer.Write(key);
	}

	internal override void Deserialize(BinaryReader reader)
	{
		id = reader.ReadInt32();
		Name = reader.ReadString();
		// Ticks alone carry no kind, so the read value is always marked UTC whatever kind was
		// written.
		Timestamp = new DateTime(reader.ReadInt64(), DateTimeKind.Utc);
		IsVisible = reader.ReadBoolean();
		key = reader.ReadInt32();
	}

	internal void CopyFrom(MarkerRecord other)
	{
		// A null source leaves this record unchanged; id and key are never copied.
		if (other == null)
		{
			return;
		}
		Name = other.Name;
		Timestamp = other.Timestamp;
		IsVisible = other.IsVisible;
	}

	public override bool Equals(object obj)
	{
		MarkerRecord other = obj as MarkerRecord;
		if (other == null)
		{
			return false;
		}
		return Name == other.Name && Timestamp == other.Timestamp && IsVisible == other.IsVisible;
	}

	public override int GetHashCode()
	{
		return Name.GetHashCode() ^ (Timestamp.GetHashCode() & IsVisible.GetHashCode());
	}
}
