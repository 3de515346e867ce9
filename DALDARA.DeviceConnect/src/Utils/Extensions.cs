using DALDARA.DeviceConnect.Enum;
using System;

namespace DALDARA.DeviceConnect.Utils
{
	/// <summary>
	/// Utility extension methods
	/// </summary>
	public static class Extensions
	{
		/// <summary>
		/// Converts a string to an integer value of a given base
		/// </summary>
		/// <param name="value"></param>
		/// <param name="fromBase"></param>
		/// <returns></returns>
		public static int ToInt(this string value, int fromBase) => Convert.ToInt32(value, fromBase);

		/// <summary>
		/// Converts the GpsQuality value to a string used in Display components
		/// </summary>
		/// <param name="q">The GpsQuality value to convert</param>
		/// <returns></returns>
		public static string ToDisplayString(this GpsQuality q)
		{
			// Only four qualities map to text; any other value, including an undefined cast
			// integer, throws rather than returning a fallback.
			switch (q)
			{
				case GpsQuality.Fix2D:
					return "FIX-2D";
				case GpsQuality.Fx3D:
					return "FIX-3D";
				case GpsQuality.RtkFixed:
					return "RTK-FIXED";
				case GpsQuality.RtkFloat:
					return "RTK-FLOAT";
				// GpsQuality has no zero member, so a default-initialised GpsData reaches this
				// throw.
				default:
					throw new Exception("Invalid GpsQuality");
			}
		}
	}
}
