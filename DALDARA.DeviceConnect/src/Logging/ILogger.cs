using System;

namespace DALDARA.DeviceConnect.Logging
{
	/// <summary>
	/// Generic high performance vendor neutral logging
	/// interface for writing logging output
	/// </summary>
	public interface ILogger
	{
		/// <summary>
		/// Writes debug/trace output, for extremely verbose logging
		/// </summary>
		/// <param name="message"></param>
		void LogTrace(string message);

		/// <summary>
		/// Writes a message about normal application behavior like an entrypoint being called
		/// and exited, post initialization, boundaries being reached, etc.
		/// </summary>
		/// <param name="message"></param>
		void LogInformation(string message);

		/// <summary>
		/// Writes a message about an exceptional condition where normal application behavior is 
		/// great degraded but the application can keep functioning
		/// </summary>
		/// <param name="message"></param>
		void LogError(string message);

		/// <summary>
		/// Writes a message about an exceptional condition where normal application behavior is 
		/// great degraded but the application can keep functioning
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="message"></param>
		void LogError(Exception ex, string message);

		/// <summary>
		/// A logging scope object to wrap each requestHandling operation to the interface
		/// that implements the state object
		/// </summary>
		/// <param name="state"></param>
		/// <returns></returns>
		IDisposable BeginScope<TState>(TState state);
	}
}
