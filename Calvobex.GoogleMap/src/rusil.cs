/*
 * Gathers static helpers: nine single-string methods, overloads of eypfv taking two, three or six
 * arguments, and two private methods that take a StringBuilder. Each one packs its arguments into
 * an object array and calls rusmy.qsmdf with its own numeric id, passing null for both the
 * MethodBase and the instance because all of them are static. The string-returning methods cast
 * the result back from object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GoogleData;

internal static class rusil
{
	private static readonly string jsdan;

	internal static string
	eypfv (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2064319, null, null, args);
	}

	internal static string
	eypfw (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2064345, null, null, args);
	}

	internal static string
	eypfx (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2062118, null, null, args);
	}

	internal static string
	eypfy (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2070609, null, null, args);
	}

	internal static string
	eypfz (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2089527, null, null, args);
	}

	internal static string
	eypga (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2072571, null, null, args);
	}

	internal static string
	eypgb (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2089553, null, null, args);
	}

	internal static string
	eypgc (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2089971, null, null, args);
	}

	internal static string
	eypgd (string text)
	{
		object[] args = new object[1] { text };
		return (string) rusmy.qsmdf(2089757, null, null, args);
	}
	
	internal static string
	eypfv (string text,
		string first)
	{
		object[] args = new object[2] { text, first };
		return (string) rusmy.qsmdf(2096319, null, null, args);
	}
	
	internal static string
	eypfv (string text,
		string first,
		string second)
	{
		object[] args = new object[3] { text, first, second };
		return (string) rusmy.qsmdf(2097080, null, null, args);
	}
	
	internal static string
	eypfv (string text,
		string first,
		string second,
		string third,
		DateTime date,
		int number)
	{
		// The DateTime and the int are boxed into the array, so all six values reach rusmy.qsmdf
		// as objects in parameter order.
		object[] args = new object[6] { text, first, second, third, date, number };
		return (string) rusmy.qsmdf(2095439, null, null, args);
	}

	/// <summary>
	/// Returns nothing, so any effect lies in what rusmy.qsmdf does with the builder it receives.
	/// </summary>
	private static void eypfv (StringBuilder builder)
	{
		object[] args = new object[1] { builder };
		rusmy.qsmdf(2056625, null, null, args);
	}

	private static void eypfw (StringBuilder builder)
	{
		object[] args = new object[1] { builder };
		rusmy.qsmdf(2063377, null, null, args);
	}

	/// <summary>
	/// The runtime runs this once, before any static member is first used, so this call finishes
	/// before any helper above runs. If it throws, later uses of the type fail with
	/// TypeInitializationException.
	/// </summary>
	static rusil ()
	{
		rusmy.qsmdf(2094430, null, null, null);
	}
}
