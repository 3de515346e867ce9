namespace DALDARA.DeviceConnect.Enum
{
	/// <summary>
	/// Represents the logger protocol, the protocol is known before any operation occurs
	/// to determine handling of the underlying channel and implementation is specific to
	///	the underlying diagnostics information formatting returned from the device and
	///	the values that can be detonated in the device
	/// </summary>
	public enum LoggerProtocol
	{
		/// <summary>
		/// Zero is reserved for Invalid so an unset protocol never reads as a real one; the numbers
		/// are not the digits in the names.
		/// </summary>
		Invalid = 0,
		LG2 = 1,
		LG3 = 2,
		LG4 = 3
	}
}
