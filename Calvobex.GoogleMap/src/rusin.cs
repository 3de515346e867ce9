/*
 * Maps EBusinessStatus values to text and back through rusmy.qsmdf, with setup done once in the
 * static constructor.
 */
using Calvobex.GoogleMap.Places;
internal static class rusin
{
	private static readonly string[] cnmxs;

	internal static string rgcbr (
		EBusinessStatus status)
	{
		object[] args = new object[1] { status };
		return (string) rusmy.qsmdf(2064621, null, null, args);
	}

	internal static EBusinessStatus rgcbr (
		string text)
	{
		object[] args = new object[1] { text };
		// Unboxing a null result to the enum throws NullReferenceException.
		return (EBusinessStatus) rusmy.qsmdf(2064590, null, null, args);
	}

	static rusin ()
	{
		rusmy.qsmdf(2064770, null, null, null);
	}
}
