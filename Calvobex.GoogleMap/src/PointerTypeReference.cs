/// <summary>
/// Pointer type over an element type, named as the element's name plus "*"; Kind and IsPointer mark
/// it. MapCode translates codes through a fixed table and returns -1 for any code not listed.
/// </summary>
internal sealed class PointerTypeReference : ElementTypeReference
{
	public PointerTypeReference(TypeReference elementType) : base(elementType)
	{
	}

	public override djpob Kind
	{
		get
		{
			return djpob.lyjob;
		}
	}

	public override bool IsPointer
	{
		get
		{
			return true;
		}
	}

	public override string Name
	{
		get
		{
			return base.Name + "*";
		}
	}

	internal static int MapCode(int code)
	{
		switch (code)
		{
		case 58:
			return -113;
		case 59:
			return -7;
		case 61:
			return -15;
		case 63:
			return -126;
		case 65:
			return -122;
		case 66:
			return -127;
		case 67:
			return -124;
		case 68:
			return -116;
		case 69:
			return -120;
		case 70:
			return -121;
		case 75:
			return -125;
		case 76:
			return -16;
		default:
			return -1;
		}
	}
}
