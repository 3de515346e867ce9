/*
 * Type reference identified by an integer index instead of a name; IsTypeIndex marks it.
 */
using System;

internal class TypeIndexReference : TypeReference
{
	public int Index
	{
		get
		{
			return this.index;
		}
		set
		{
			this.index = value;
		}
	}

	public TypeIndexReference(int index)
	{
		this.Index = index;
	}

	public override bool IsTypeIndex
	{
		get
		{
			return true;
		}
	}

	private int index;
}
