/// <summary>
/// Wraps an element type as a by-reference type, named as the element's name followed by "&amp;";
/// Kind and IsByRef mark it.
/// </summary>
internal sealed class ByRefTypeReference : ElementTypeReference
{
	public override djpob Kind
	{
		get
		{
			return djpob.lyjod;
		}
	}

	public override bool IsByRef
	{
		get
		{
			return true;
		}
	}

	public ByRefTypeReference(TypeReference elementType) : base(elementType)
	{
	}

	public override string Name
	{
		get
		{
			return base.Name + "&";
		}
	}
}
