/*
 * Represents an array type built on an element type, named as the element's name plus a bracket
 * suffix that has one comma per extra dimension.
 */
using System.Text;

internal sealed class ArrayTypeReference : ElementTypeReference
{
	public int Rank
	{
		get
		{
			return this.rank;
		}
	}

	public override djpob Kind
	{
		get
		{
			return djpob.lyjoc;
		}
	}

	public override bool IsArray
	{
		get
		{
			return true;
		}
	}

	public ArrayTypeReference(TypeReference elementType, int rank) : base(elementType)
	{
		this.rank = rank;
	}

	public override string Name
	{
		get
		{
			return base.Name + this.GetArraySuffix();
		}
	}

	private string GetArraySuffix()
	{
		if (this.arraySuffix == null)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("[");
			for (int i = 0; i < this.rank; i++)
			{
				if (i < this.rank - 1)
				{
					stringBuilder.Append(",");
				}
			}
			stringBuilder.Append("]");
			this.arraySuffix = stringBuilder.ToString();
		}
		return this.arraySuffix;
	}

	private int rank;

	private string arraySuffix;
}
