/// <summary>
/// Named member with an int token. The top byte of the token gives Table and the low 24 bits give
/// RowId, so token 0x02000005 is table 2, row 5. The default constructor sets an empty name, not
/// null.
/// </summary>
internal class MetadataMember
{
	public int Token
	{
		get
		{
			return this.token;
		}
		set
		{
			this.token = value;
		}
	}

	public int Table
	{
		get
		{
			return this.Token >> 24;
		}
	}

	public int RowId
	{
		get
		{
			return this.Token & 16777215;
		}
	}

	public virtual string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public MetadataMember()
	{
		this.name = "";
	}

	public MetadataMember(string name)
	{
		this.name = name;
	}

	private string name;

	public TypeReference DeclaringType;

	private int token;
}
