using System;
using System.Linq;

namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Used to control the emulation of a channel that has been opened to an external device capable of texting
	/// </summary>
	public class FileChannelSettings
	{
		/// <summary>
		/// If supplied, any lines written to the channel will be deposited in this directory 
		/// in a text file of time stamped file names 
		/// </summary>
		public string OutputDirectory { get; set; }

		/// <summary>
		/// The timespan that represents the line processing time for a response 
		/// after a command is sent, default value is 50 ms, if zero is set,
		/// values will be returned proactively  
		/// </summary>
		public TimeSpan LineProcessingTime { get; set; }

		/// <summary>
		/// If supplied, any lines read from channel will come from this file
		/// and will be pumped accordingly, default value is InputFile.txt 
		/// located in OutputDirectory (default: %temp%\DALDARA.DeviceConnect)
		/// </summary>
		public string InputFile { get; set; }

		/// <summary>
		/// Gets the default channel settings
		/// </summary>
		public static FileChannelSettings Default 
			=> new FileChannelSettings
			{
				OutputDirectory = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DALDARA.DeviceConnect"),
				InputFile = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DALDARA.DeviceConnect"), "InputFile.txt"),
				LineProcessingTime = TimeSpan.FromMilliseconds(50)
			};
	}
}
