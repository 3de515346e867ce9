/// <summary>
/// Base for a type built on an element type. Name and Assembly read through to that element and
/// give null when it is absent, while the Assembly setter writes to the element and needs it set.
/// FullName adds ", " and the assembly name, and is recomputed on each call rather than cached.
/// </summary>
internal abstract class ElementTypeReference : TypeReference
{
	public TypeReference ElementType
	{
		get
		{
			return this.elementType;
		}
		set
		{
			this.elementType = value;
		}
	}

	public override string Name
	{
		get
		{
			TypeReference typeReference = this.ElementType;
			if (typeReference != null)
			{
				return typeReference.Name;
			}
			return null;
		}
	}

	public override bool HasElementType
	{
		get
		{
			return true;
		}
	}

	public override string FullName
	{
		get
		{
			if (this.Assembly != null)
			{
				return this.Name + ", " + this.Assembly.Name;
			}
			return this.Name;
		}
	}

	public override AssemblyReference Assembly
	{
		get
		{
			TypeReference typeReference = this.ElementType;
			if (typeReference != null)
			{
				return typeReference.Assembly;
			}
			return null;
		}
		set
		{
			this.ElementType.Assembly = value;
		}
	}

	internal ElementTypeReference(TypeReference elementType)
	{
		this.ElementType = elementType;
	}

	private TypeReference elementType;
}
