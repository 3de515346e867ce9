internal sealed partial class GenericInstanceTypeReference : ElementTypeReference
{
	public override djpob Kind
	{
		get
		{
			return djpob.lyjoa;
		}
	}

	public override bool IsGenericInstance
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// An unset array and an empty one both count as having no type arguments.
	/// </summary>
	public bool HasTypeArguments
	{
		get
		{
			return this.TypeArguments != null && this.TypeArguments.Length != 0;
		}
	}

	public GenericInstanceTypeReference(TypeReference elementType) : base(elementType)
	{
	}

	public override string Name
	{
		get
		{
			return base.Name + this.GetTypeArgumentsSuffix();
		}
	}

	private string typeArgumentsSuffix;

	/// <summary>
	/// Filled in by the caller after construction, since the constructor takes only the element
	/// type.
	/// </summary>
	public TypeReference[] TypeArguments;
}
