/*
 * Holds shared delegate types and readonly defaults, converts map type enum values to lowercase
 * class names and back, and parses a bracketed two-number text into a CalvobexPoint.
 */
using System;
using System.Globalization;

using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.WinForms.CalvobexGoogleMap.Dependency
{
	internal static class CalvobexWebViewConstant
	{
		internal delegate void TryInvokeEventHandlerAct();
		internal delegate void InvokeEventHandlerAct();

		/// <summary>
		/// These fields have no initializer and the class has no static constructor, so they keep
		/// their default values: 0, null or 0.0.
		/// </summary>
		internal static readonly int DEFAULT_GOOGLE_MINIMUM_ZOOM_LEVEL;
		internal static readonly int DEFAULT_GOOGLE_MAXIMUM_ZOOM_LEVEL;

		internal static readonly string DEFAULT_GOOGLE_COORDINATE_WEST_BOUND;
		internal static readonly string DEFAULT_GOOGLE_COORDINATE_EAST_BOUND;
		internal static readonly string DEFAULT_GOOGLE_MAP_TEXT;

		internal static readonly Uri DEFAULT_GOOGLE_DNS;

		internal static readonly double DEFAULT_LATITUDE;
		internal static readonly double DEFAULT_LONGITUDE;
	}

	internal static class CalvobexWebViewCast
	{
		/// <summary>
		/// The index of each name equals its EMapTypeId value, so this order must match the enum.
		/// </summary>
		private static readonly string[] _GoogleMapTypeClasses = new string[]
			{
				"roadmap",
				"satellite",
				"hybrid",
				"terrain",
				"cloudmade"
			};

		internal static string GoogleMapTypeId2Class(EMapTypeId inputMapType)
		{
			return _GoogleMapTypeClasses[(int)inputMapType];
		}

		internal static EMapTypeId GoogleMapClass2TypeId(string inputMapClass)
		{
			int mapTypeId;
			// The first name contained in the input wins, e.g. "map satellite" gives index 1; with
			// no match the loop ends at 5, one past the array, and that value is cast as it
			// stands.
			for (mapTypeId = 0; mapTypeId < _GoogleMapTypeClasses.Length; mapTypeId++)
			{
				if (inputMapClass.Contains(_GoogleMapTypeClasses[mapTypeId]) == false)
				{
					continue;
				}

				break;
			}

			return (EMapTypeId)mapTypeId;
		}
	}

	internal static class CalvobexWebViewParse
	{
		/// <summary>
		/// Expects text like "(12.5, 100.25)". Text without ")" gives a default point. Parsing uses
		/// the invariant culture.
		/// </summary>
		internal static CalvobexPoint GeoPoint2CalvobexPoint(string geoPoint)
		{
			// Gentle return.
			if (geoPoint.Contains(")") == false)
			{
				return new CalvobexPoint();
			}

			geoPoint = geoPoint.Replace("(", "");
			geoPoint = geoPoint.Replace(")", "");

			// Example: "(12.5, 100.25)" becomes "12.5, 100.25" and splits into "12.5" and "
			// 100.25"; double.Parse accepts the leading space, and only the first two parts are
			// used.
			string[] pureData = geoPoint.Split(',');

			return new CalvobexPoint(double.Parse(pureData[0], CultureInfo.InvariantCulture), double.Parse(pureData[1], CultureInfo.InvariantCulture));
		}
	}
}
