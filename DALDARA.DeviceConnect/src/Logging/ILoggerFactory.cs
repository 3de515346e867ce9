using System;

namespace DALDARA.DeviceConnect.Logging
{
	/// <summary>
	/// Generic vendor neutral factory interface which will
	/// initialize a vendor implementation over this
	/// interface
	/// </summary>
	public interface ILoggerFactory : IDisposable
	{
		/// <summary>
		/// Initializes a new instance of a class that implements <see cref="ILogger"/> interface
		/// for logging tied to the logger type and a configuration profile as implemented by 
		/// the particular user's preferred logging library
		/// </summary>
		/// <typeparam name="T">The logger type for purposes of organizing logging output</typeparam>
		/// <returns></returns>
		ILogger<T> CreateLogger<T>();
	}
}
