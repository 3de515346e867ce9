/*
 * Adds one int to a StateBase record; it is written and read after the base fields and takes part
 * in equality.
 */
using System.Diagnostics;
using System.IO;
internal class IntegerValueRecord : StateBase
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int valueField;
	internal int Value
	{
		get => valueField;
		set => valueField = value;
	}
	internal IntegerValueRecord()
		: base((OrientationOption)(byte)NumericHelper.hyp(5))
	{
	}
	internal override void Serialize(BinaryWriter bwr)
	{
		base.Serialize(bwr);
		bwr.Write(Value);
	}
	internal override void Deserialize(BinaryReader reader)
	{
		base.Deserialize(reader);
		// Reads in the same order Serialize writes, base fields then four bytes.
		Value = reader.ReadInt32();
	}
	public override bool Equals(object obj)
	{
		IntegerValueRecord other = obj as IntegerValueRecord;
		if (other == null)
		{
			return false;
		}
		if (!base.Equals(obj))
		{
			return false;
		}
		return Value == other.Value;
	}
}
