using DALDARA.DeviceConnect.Enum;
using System;

namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// The response data from the $GPGGA NMEA 0183 sentence
	/// </summary>
	public class GpsData
	{
		/// <summary>
		/// Gets or sets the UTC time in the format hhmmss.ss
		/// </summary>
		public TimeSpan UtcTime { get; set; }

		/// <summary>
		/// Gets or sets the latitude in the format ddmm.mmmm
		/// </summary>
		public GpsCoordinate Latitude { get; set; }

		/// <summary>
		/// Gets or sets the latitude hemisphere [N=North, S=South]
		/// </summary>
		public LatitudeDirection LatitudeDirection { get; set; }

		/// <summary>
		/// Gets or sets the longitude in the format dddmm.mmmm
		/// </summary>
		public GpsCoordinate Longitude { get; set; }

		/// <summary>
		/// Gets or sets the longitude hemisphere [E=East, W=West]
		/// </summary>
		public LongitudeDirection LongitudeDirection { get; set; }

		/// <summary>
		/// Gets or sets the fix quality
		/// </summary>
		public GpsQuality GpsQuality { get; set; }

		/// <summary>
		/// Gets or sets the number of satellites being used 
		/// </summary>
		public byte NumberOfSatellitesUsed { get; set; }

		/// <summary>
		/// Gets or sets he Horizontal Dilution of precision [0.5 to 99.99]
		/// </summary>
		public double HDOP { get; set; }

		/// <summary>
		/// Gets or sets the Antenna altitude above/below mean-sea-level
		/// </summary>
		public double Altitude { get; set; }

		/// <summary>
		/// Gets or sets the geoidal separation, the difference between the WGS-84
		/// earth ellipsoid and mean-sea-level. -=geoid is below WGS-84 ellipsoid
		/// </summary>
		public double GeoidalSeparation { get; set; }

		/// <summary>
		/// Gets the local time at the recorded UTC time
		/// </summary>
		public TimeSpan LocalTime
		{
			get
			{
				// The recorded time carries no date, so today's UTC date is assumed; near midnight
				// the fix may belong to the previous day, shifting the local result.
				var utc = DateTime.UtcNow;
				utc = utc.Date + UtcTime;
				// Converts using the machine's current time zone and its daylight rules for that
				// date, e.g. 23:30 UTC becomes 09:30 at a UTC+10 offset.
				utc = utc.ToLocalTime();
				return utc.TimeOfDay;
			}
		}
	}
}
