using System;

namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Abstraction for an I/O target for writing/reading UTF-8 encoded
	///	lines of text to/from a resource owned remotely by a device like a logger,
	///	blasting machine or similar, uses carriage return line feed (vbCrLf) 
	///	line terminator on writes, and discards any found on reads per protocol
	/// </summary>
	public interface IChannel : IDisposable
	{

		/// <summary>
		/// Gets the name of the channel
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the value that represents that the channel is open
		/// </summary>
		bool IsOpen { get; }

		/// <summary>
		/// Opens the channel
		/// </summary>
		void Open();

		/// <summary>
		/// Closes the channel
		/// </summary>
		void Close();

		/// <summary>
		/// Writes a line of text to the channel followed by a 0x0D (Carriage Return) 0x0A (Line Feed)
		/// </summary>
		/// <param name="line"></param>
		void WriteLine(string line);

		/// <summary>
		/// Reads a line of text; this function will block until a line is read or a timeout occurs
		/// 
		/// Reads of empty lines are allowed, but return as a null string
		/// </summary>
		/// <returns></returns>
		string ReadLine();

		/// <summary>
		/// Generates a <see cref="DeviceInfo"/> object
		/// </summary>
		DeviceInfo GetDeviceInfo(string channelName);

		/// <summary>
		/// Occurs when the underlying resource has been disconnected
		/// </summary>
		event Action Disconnected;
	}
}
