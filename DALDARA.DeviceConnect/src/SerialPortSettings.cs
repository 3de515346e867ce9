using DALDARA.DeviceConnect.Logging;
using System.IO.Ports;

namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Configure the settings to be used to open a channel to a serial port.
	/// </summary>
	public class SerialPortSettings
	{
		/// <summary>
		/// Gets or sets the serial baud rate.
		/// </summary>
		public int BaudRate { get; set; }

		/// <summary>
		/// Gets or sets the parity-checking protocol.
		/// </summary>
		public Parity Parity { get; set; }

		/// <summary>
		/// Gets or sets the standard number of stopbits per byte.
		/// </summary>
		public StopBits StopBits { get; set; }

		/// <summary>
		/// Gets or sets the handshaking protocol for serial port transmission of data.
		/// </summary>
		public Handshake Handshake { get; set; }

		/// <summary>
		/// Gets or sets the standard length of data bits per byte.
		/// </summary>
		public int DataBits { get; set; }

		/// <summary>
		/// Number of milliseconds to pause before/after writing a line to the device 
		/// (for use when the underlying serial port does not correctly implement 
		/// the Handshake property, particularly on .NET Core) 
		/// </summary>
		public int WriteLinePause { get; set; }

		/// <summary>
		/// The size of the serial port's internal output buffer.
		/// </summary>
		public int WriteBufferSize { get; set; }

		/// <summary>
		/// Gets or sets the number of milliseconds before a time-out occurs when a read operation does not finish.
		/// </summary>
		public int ReadTimeout { get; set; }

		/// <summary>
		/// Gets the default serial port settings when receiving
		/// </summary>
		public static SerialPortSettings ReceiveDefault =>
			new SerialPortSettings
			{
				BaudRate = 57600,
				Parity = Parity.None,
				Handshake = Handshake.None,
				DataBits = 8,
				StopBits = StopBits.One,
				WriteBufferSize = 32,
				ReadTimeout = 100
			};

		/// <summary>
		/// Gets the default serial port settings when sending
		/// </summary>
		public static SerialPortSettings SendDefault =>
			new SerialPortSettings
			{
				BaudRate = 19200,
				Parity = Parity.None,
				Handshake = Handshake.None,
				DataBits = 8,
				StopBits = StopBits.One,
				WriteBufferSize = 32,
				WriteLinePause = 25
			};


		/// <summary>
		/// Gets the default serial port settings when updating firmware
		/// </summary>
		public static SerialPortSettings FirmwareUpdateDefault =>
			new SerialPortSettings
			{
				BaudRate = 1,
				Parity = Parity.None,
				Handshake = Handshake.None,
				DataBits = 8,
				StopBits = StopBits.One,
				WriteBufferSize = 32,
				ReadTimeout = 4000
			};

		/// <summary>
		/// Intended for logging the settings a port was opened with.
		/// </summary>
		public override string ToString()
		{
			// WriteLinePause and ReadTimeout print as 0 when a preset leaves them unset.
			return $"BaudRate:{BaudRate} Parity:{Parity} StopBits:{StopBits} Handshake:{Handshake} DataBits:{DataBits} WriteLinePause:{WriteLinePause} WriteBufferSize:{WriteBufferSize} ReadTimeout:{ReadTimeout}";
		}
	}
}
