/// <summary>
/// Six panel kinds, First to Sixth, numbered 0 to 5 by default.
/// </summary>
internal enum PanelKind
{
	First,
	Second,
	Third,
	Fourth,
	Fifth,
	Sixth
}
