namespace DALDARA.DeviceConnect.Logging
{
	/// <summary>
	/// Read once per detector instance when its _log field initialises, so setting the factory
	/// later does not affect detectors already created.
	/// </summary>
	public static class LoggingContext
	{ 
		/// <summary>
		/// The Logger factory used by the library; when this property is not set,
		/// no logging output is written.
		/// </summary>
		public static ILoggerFactory LoggerFactory { get; set; }
	}
}
