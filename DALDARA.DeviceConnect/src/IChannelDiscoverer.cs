using System;

namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Abstraction for a device discoverer that polls for the connectivity of a write/read "surface" for 
	/// devices that utilize text based communications
	/// </summary>
	public interface IChannelDiscoverer : IDisposable
	{
		/// <summary>
		/// Gets the value that represents this discoverer's channel name
		/// </summary>
		string ChannelName { get; }

		/// <summary>
		/// Event that is raised when the state of the discoverer changes engage/disengage
		/// </summary>
		event Action ConnectivityChanged;
	}
}
