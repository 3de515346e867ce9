/// <summary>
/// Mutable record for one data item: an id, a name, a byte payload, compressed and encrypted flags,
/// a tag and a kind byte. HasId treats an id of zero as no id, so zero cannot serve as a real id.
/// </summary>
internal class DataEntry
{
	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public string Name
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

	public byte[] Data
	{
		get
		{
			return this.data;
		}
		set
		{
			this.data = value;
		}
	}

	public bool IsCompressed
	{
		get
		{
			return this.isCompressed;
		}
		set
		{
			this.isCompressed = value;
		}
	}

	public bool IsEncrypted
	{
		get
		{
			return this.isEncrypted;
		}
		set
		{
			this.isEncrypted = value;
		}
	}

	public bool HasId
	{
		get
		{
			return this.Id != 0;
		}
	}

	public string Tag
	{
		get
		{
			return this.tag;
		}
		set
		{
			this.tag = value;
		}
	}

	public byte Kind
	{
		get
		{
			return this.kind;
		}
		set
		{
			this.kind = value;
		}
	}

	public DataEntry()
	{
	}

	private int id;

	private string name;

	private byte[] data;

	private bool isCompressed;

	private bool isEncrypted;

	private string tag;

	private byte kind;
}
