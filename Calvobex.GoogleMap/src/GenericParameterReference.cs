/// <summary>
/// Type reference for a generic parameter, carrying an untyped owner object and an integer
/// position; Kind and IsGenericParameter mark it.
/// </summary>
internal class GenericParameterReference : TypeReference
{
	public object Owner
	{
		get
		{
			return this.owner;
		}
		set
		{
			this.owner = value;
		}
	}

	public int Position
	{
		get
		{
			return this.position;
		}
		set
		{
			this.position = value;
		}
	}

	public override djpob Kind
	{
		get
		{
			return djpob.lyjnz;
		}
	}

	public override bool IsGenericParameter
	{
		get
		{
			return true;
		}
	}

	public GenericParameterReference(string name) : base(name)
	{
	}

	private object owner;

	private int position;
}
