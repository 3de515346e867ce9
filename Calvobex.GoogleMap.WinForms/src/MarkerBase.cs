/*
 * Abstract base holding a marker's label, enabled flag and DataRecord state, where NeedsRefresh
 * combines label and state into one check that subclasses may tighten.
 */
using System.Diagnostics;

internal abstract class MarkerBase
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isEnabled;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private DataRecord state;

	internal string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
		}
	}

	internal bool IsEnabled
	{
		get
		{
			return isEnabled;
		}
		set
		{
			isEnabled = value;
		}
	}

	internal DataRecord State
	{
		get
		{
			return state;
		}
		set
		{
			state = value;
		}
	}

	internal virtual bool NeedsRefresh()
	{
		// Without a label or a state there is nothing to check, and this guard keeps IsValid from
		// being called on a null State.
		if (string.IsNullOrEmpty(Label) || State == null)
		{
			return false;
		}
		return State.IsValid();
	}

	protected MarkerBase()
	{
	}
}
