/*
 * Describes a method by name, flag bits, and parameter, generic argument and return types,
 * exposing two of the flag bits as bool properties.
 */
using System;

internal class MethodReference : MetadataMember
{
	public bool HasThis
	{
		get
		{
			return (this.Flags & djpop.lyjny) == djpop.lyjny;
		}
		set
		{
			// Setting true ORs the bit in, while setting false clears only that bit and leaves the
			// other flags untouched.
			if (value)
			{
				this.Flags |= djpop.lyjny;
				return;
			}
			this.Flags &= ~djpop.lyjny;
		}
	}

	public bool ExplicitThis
	{
		get
		{
			return (this.Flags & djpop.lyjnz) == djpop.lyjnz;
		}
		set
		{
			if (value)
			{
				this.Flags |= djpop.lyjnz;
				return;
			}
			this.Flags &= ~djpop.lyjnz;
		}
	}

	public MethodReference(string name) : base(name)
	{
	}

	/// <summary>
	/// Fixed table mapping input codes to paired values; codes not listed give -1.
	/// </summary>
	internal static int MapCode(int code)
	{
		switch (code)
		{
		case 33:
			return -63;
		case 36:
			return -4;
		case 43:
			return -2;
		case 45:
			return -28;
		case 46:
			return -30;
		case 47:
			return -10;
		case 48:
			return -19;
		case 49:
			return -24;
		case 50:
			return -25;
		case 51:
			return -26;
		case 55:
			return -20;
		case 56:
			return -18;
		case 60:
			return -5;
		case 64:
			return -117;
		default:
			return -1;
		}
	}

	public djpop Flags;

	public TypeReference[] ParameterTypes;

	public TypeReference[] GenericArguments;

	public TypeReference ReturnType;
}
