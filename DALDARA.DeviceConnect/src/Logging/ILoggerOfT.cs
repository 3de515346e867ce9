namespace DALDARA.DeviceConnect.Logging
{
	/// <summary>
	/// A <see cref="ILogger"/> whose output is organised under the type T, as created by
	/// <see cref="ILoggerFactory.CreateLogger{T}"/>
	/// </summary>
	/// <typeparam name="T">The type the logging output belongs to</typeparam>
	public interface ILogger<T> : ILogger
	{
	}
}
