/// <summary>
/// The delimiter of one nesting level, under the names its callers use.
/// </summary>
internal static partial class ValueParser
{
	internal static string GetSeparator(int level) => Delimiters[level];

	internal static string GetText(int level) => Delimiters[level];

	internal static string Separator(int level) => Delimiters[level];

	internal static string GetDelimiter(int level) => Delimiters[level];

	internal static string BuildDelimiter(int level) => Delimiters[level];

	internal static string GetElevationSeparator(int level) => Delimiters[level];

	internal static string NumberFormat(int level) => Delimiters[level];
}
