/*
 * Passes an optional unit system to ValueParser.NullableBoolToString as its integer value, or null
 * when absent.
 */
using Calvobex.GoogleMap;

internal class UnitSystemFormatter
{
	internal static string FormatUnitSystem(UnitSystemOption? unit_system)
	{
		return ValueParser.NullableBoolToString((!unit_system.HasValue) ? null : new int?((int)unit_system.GetValueOrDefault()));
	}
}
