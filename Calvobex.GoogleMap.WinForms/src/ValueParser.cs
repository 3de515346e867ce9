/*
 * Converts nullable numbers, booleans and string lists to and from flat text, writing a missing
 * value as a string from StringLookup2.hyx. The static constructor builds eleven delimiters once,
 * indexed 0 to 10, and SplitByDelimiter picks one by that index, so the writer and the reader must
 * agree on it. Numbers use the invariant culture, so parsing matches the ToString overloads
 * regardless of machine locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal static partial class ValueParser
{
	private const string OpenMarker = "<;";
	private const string CloseMarker = ":>";
	private const int Limit = 100;
	internal const string NotAvailable = "N/A";

	private static readonly List<string> Delimiters;

	static ValueParser()
	{
		Delimiters = new List<string>();
		for (int a = 0; a < 11; a++)
		{
			Delimiters.Add(CreateDelimiter(a));
		}
	}

	/// <summary>
	/// Wraps the decimal index between two fixed strings, so every index yields a different
	/// delimiter.
	/// </summary>
	private static string CreateDelimiter(int a)
	{
		string result = StringLookup2.hyx("", 61537) + a.ToString() + StringLookup2.hyx("", 58708);
		return result;
	}

	internal static string[] SplitByDelimiter(int a, string b)
	{
		// RemoveEmptyEntries drops empty pieces, so adjacent delimiters or one at either end add
		// no items.
		string[] result = b.Split(new string[]
		{
			Delimiters[a]
		}, StringSplitOptions.RemoveEmptyEntries);
		return result;
	}

	internal static string NullableBoolToString(bool? a)
	{
		string result;
		if (a != null)
		{
			bool value = a.Value;
			result = value.ToString(CultureInfo.InvariantCulture);
		}
		else
		{
			result = StringLookup2.hyx("", 57770);
		}
		return result;
	}

	internal static string NullableBoolToString(int? a)
	{
		string result;
		if (a != null)
		{
			int value = a.Value;
			result = value.ToString(CultureInfo.InvariantCulture);
		}
		else
		{
			result = StringLookup2.hyx("", 62014);
		}
		return result;
	}

	internal static string NullableBoolToString(double? a)
	{
		string result;
		if (a != null)
		{
			double value = a.Value;
			result = value.ToString(CultureInfo.InvariantCulture);
		}
		else
		{
			result = StringLookup2.hyx("", 58196);
		}
		return result;
	}

	internal static string EmptyToPlaceholder(string a)
	{
		string result;
		if (!string.IsNullOrEmpty(a))
		{
			result = a;
		}
		else
		{
			result = StringLookup2.hyx("", 57579);
		}
		return result;
	}

	internal static string JoinFragments(int a, List<string> b)
	{
		if (b == null || b.Count == 0)
		{
			return StringLookup2.hyx("", 58398);
		}
		StringBuilder stringBuilder = new StringBuilder();
		int i = 0;
		string separator = GetDelimiter(a);
		while (i < b.Count)
		{
			// Null or empty items still fill a slot through EmptyToPlaceholder, and the separator
			// goes only between items, so three items get two separators.
			stringBuilder.Append(EmptyToPlaceholder(b[i]));
			if (i < b.Count - 1)
			{
				stringBuilder.Append(separator);
			}
			i++;
		}
		return stringBuilder.ToString();
	}

	internal static bool? ParseNullableBool(string a)
	{
		bool? result = default(bool?);
		// The argument must not be null, since Equals is called on it; any other text that
		// bool.Parse rejects throws FormatException.
		if (!a.Equals(StringLookup2.hyx("", 59163)))
		{
			result = bool.Parse(a);
		}
		return result;
	}

	internal static int? ParseNullableInt(string a)
	{
		int? result = default(int?);
		if (!a.Equals(StringLookup2.hyx("", 60695)))
		{
			result = int.Parse(a, CultureInfo.InvariantCulture);
		}
		return result;
	}

	internal static List<int> SplitToIntList(int a, string b)
	{
		// Returns null for this marker, for text that splits into nothing, and when every piece
		// parses to null, so callers never receive an empty list.
		if (b.Equals(StringLookup2.hyx("", 58583)))
		{
			return null;
		}
		string[] parts = SplitByDelimiter(a, b);
		if (parts.Length == 0)
		{
			return null;
		}
		List<int> list = new List<int>();
		for (int i = 0; i < parts.Length; i++)
		{
			string value = parts[i];
			// A piece equal to ParseNullableInt's missing-value string is skipped rather than
			// stored, and a non-numeric piece throws.
			int? number = ParseNullableInt(value);
			if (!(number == null))
			{
				list.Add(number.Value);
			}
		}
		List<int> result;
		if (list.Count > 0)
		{
			result = list;
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static double? ParseNullableDouble(string a)
	{
		double? result = default(double?);
		if (!a.Equals(StringLookup2.hyx("", 61990)))
		{
			result = double.Parse(a, CultureInfo.InvariantCulture);
		}
		return result;
	}

	internal static string NullIfPlaceholder(string a)
	{
		string result;
		if (a.Equals(StringLookup2.hyx("", 61355)))
		{
			result = null;
		}
		else
		{
			result = a;
		}
		return result;
	}

	internal static List<string> SplitToStringList(int a, string b)
	{
		if (b.Equals(StringLookup2.hyx("", 58117)))
		{
			return null;
		}
		string[] parts = SplitByDelimiter(a, b);
		List<string> list = new List<string>();
		for (int i = 0; i < parts.Length; i++)
		{
			string value = parts[i];
			// Pieces equal to NullIfPlaceholder's string are dropped, and if all are dropped the
			// result is null.
			string text = NullIfPlaceholder(value);
			if (!(text == null))
			{
				list.Add(text);
			}
		}
		List<string> result;
		if (list.Count > 0)
		{
			result = list;
		}
		else
		{
			result = null;
		}
		return result;
	}
}
