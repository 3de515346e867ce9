/*
 * Marker that also carries a Tag string, which gates its refresh check.
 */
using System.Diagnostics;

internal class LabeledMarker : MarkerBase
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string tag;

	internal string Tag
	{
		get
		{
			return tag;
		}
		set
		{
			tag = value;
		}
	}

	internal override bool NeedsRefresh()
	{
		// Both must hold; the base check runs first, so it still reaches State.IsValid when Tag is
		// empty.
		return base.NeedsRefresh() && !string.IsNullOrEmpty(Tag);
	}

	public LabeledMarker()
	{
	}
}
