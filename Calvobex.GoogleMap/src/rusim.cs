/*
 * Turns point lists into text and back and colour lists into text, and offers three more methods
 * that take a string. The tslsv overloads and l pass their own MethodBase, resolved against
 * typeof(rusim), to rusmy.qsmdf, while m and tslsw pass null. Static state is set up by a single
 * call in the static constructor.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GoogleData;

internal static class rusim
{
	internal static readonly string ldygk;
	private static readonly char ldygl;
	private static readonly char ldygm;
	private static readonly string ldygn;
	private static readonly string[,] ldygo;
	private static readonly int ldygp;
	private static readonly int ldygq;
	private static readonly int ldygr;

	internal static string
	tslsv (List<LatLng> points)
	{
		object[] args = new object[1] { points };
		return (string) rusmy.qsmdf(2094778, 
			MethodBase.GetMethodFromHandle(MethodBase.
			GetCurrentMethod().MethodHandle,
			typeof(rusim).TypeHandle), null, args);
	}

	internal static List<LatLng>
	tslsv (string text)
	{
		object[] args = new object[1] { text };
		return (List<LatLng>) rusmy.qsmdf(2093964,
			MethodBase.GetMethodFromHandle(MethodBase.
			GetCurrentMethod().MethodHandle,
			typeof(rusim).TypeHandle), null, args);
	}

	internal static string
	tslsv (List<Rgba> colors)
	{
		object[] args = new object[1] { colors };
		return (string) rusmy.qsmdf(2068043,
			MethodBase.GetMethodFromHandle(MethodBase.
			GetCurrentMethod().MethodHandle,
			typeof(rusim).TypeHandle), null, args);
	}
	
	/// <summary>
	/// The return type is bool?, so the result may be null; a boxed value other than bool throws
	/// InvalidCastException on the cast.
	/// </summary>
	internal static bool? l (string text)
	{
		object[] args = new object[1] { text };
		return (bool?) rusmy.qsmdf(2066690,
			MethodBase.GetMethodFromHandle(MethodBase.
			GetCurrentMethod().MethodHandle,
			typeof(rusim).TypeHandle), null, args);
	}
	
	internal static string m (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2066771, null, null, args);
	}

	internal static string
	tslsw (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2067061, null, null, args);
	}

	/// <summary>
	/// Runs once, before any static member is first used.
	/// </summary>
	static rusim ()
	{
		rusmy.qsmdf(2067311, null, null, null);
	}
}
