/// <summary>
/// Holds an assembly name, which type references append when they build their full names.
/// </summary>
internal class AssemblyReference
{
	public string Name
	{
		get
		{
			return this.name;
		}
	}

	public AssemblyReference(string name)
	{
		this.name = name;
	}

	private string name;
}
