namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	///`Represents a single data row used when sending timings to a logger with the XML timing text command
	/// </summary>
	public class LoggerSentTiming
	{
		/// <summary>
		/// Gets or sets the hole number
		/// </summary>
		public int HoleNumber { get; set; }

		/// <summary>
		/// Gets or sets the blasting branch number
		/// </summary>
		public int BranchNumber { get; set; }

		/// <summary>
		/// Gets or sets the detonator number
		/// </summary>
		public int DetonatorNumber { get; set; }

		/// <summary>
		/// Gets or sets the delay in ms
		/// </summary>
		public int DelayMs { get; set; }
	}
}
