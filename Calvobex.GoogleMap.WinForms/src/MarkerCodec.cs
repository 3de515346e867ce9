/// <summary>
/// Abstract converter producing a StateBase from either a byte code or a string value.
/// </summary>
internal abstract class MarkerCodec
{
	protected internal abstract StateBase FromCode(byte code);

	internal abstract StateBase ParseValue(string value);

	protected MarkerCodec()
	{
	}
}
