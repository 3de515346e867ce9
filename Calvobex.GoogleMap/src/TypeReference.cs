/*
 * Base type reference: a named metadata member with an optional assembly and generic arguments.
 * Its virtual Kind and Is... flags are overridden by derived references to report what they are.
 * FullName joins the name and the assembly name with ", " and caches the result.
 */
using System.Text;

internal class TypeReference : MetadataMember
{
	public virtual djpob Kind
	{
		get
		{
			return djpob.lyjny;
		}
	}

	public bool HasGenericArguments
	{
		get
		{
			return this.GenericArguments != null && this.GenericArguments.Length != 0;
		}
	}

	public virtual bool HasElementType
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsArray
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsGenericInstance
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsByRef
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsGenericParameter
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsPointer
	{
		get
		{
			return false;
		}
	}

	public virtual bool IsTypeIndex
	{
		get
		{
			return false;
		}
	}

	public virtual AssemblyReference Assembly
	{
		get
		{
			return this.assembly;
		}
		set
		{
			this.assembly = value;
		}
	}

	public override string Name
	{
		get
		{
			return base.Name;
		}
	}

	public virtual string FullName
	{
		get
		{
			if (this.fullName == null)
			{
				if (this.Assembly != null)
				{
					this.fullName = base.Name + ", " + this.Assembly.Name;
				}
				else
				{
					this.fullName = base.Name;
				}
			}
			return this.fullName;
		}
	}

	public TypeReference()
	{
	}

	public TypeReference(string name) : base(name)
	{
	}

	/// <summary>
	/// Produces "[[A],[B]]" from arguments whose full names are A and B. A null argument leaves
	/// empty inner brackets, as in "[[A],[]]". Each entry uses the argument's FullName, so assembly
	/// names appear inside.
	/// </summary>
	protected string FormatGenericArguments(TypeReference[] arguments)
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("[");
		for (int i = 0; i < arguments.Length; i++)
		{
			TypeReference argument = arguments[i];
			if (i > 0)
			{
				stringBuilder.Append(",");
			}
			stringBuilder.Append("[");
			if (argument != null)
			{
				stringBuilder.Append(argument.FullName);
			}
			stringBuilder.Append("]");
		}
		stringBuilder.Append("]");
		return stringBuilder.ToString();
	}

	private string GetGenericArgumentsSuffix()
	{
		// Computed once; an empty string is cached when there are no generic arguments.
		if (this.genericArgumentsSuffix == null)
		{
			this.genericArgumentsSuffix = (this.HasGenericArguments ? this.FormatGenericArguments(this.GenericArguments) : "");
		}
		return this.genericArgumentsSuffix;
	}

	private AssemblyReference assembly;

	private string fullName;

	private string genericArgumentsSuffix;

	public TypeReference[] GenericArguments;
}
