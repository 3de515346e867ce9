using DALDARA.DeviceConnect.Enum;

namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// Response header of LG2, LG3, LG4 delay file, AKA, $HHEADER response
	/// </summary>
	public class LoggerReceivedHeader : DetonatorsReceivedHeader
	{
		/// <summary>
		/// The logger protocol
		/// </summary>
		public LoggerProtocol Protocol { get; set; }
	}
}
