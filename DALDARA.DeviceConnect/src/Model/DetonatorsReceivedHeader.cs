namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// Base class for response of LG2|3, and BM2|3 delay file $HHEADER response
	/// </summary>
	public abstract class DetonatorsReceivedHeader
	{
		/// <summary>
		/// Gets or sets the blasting machine serial number
		/// </summary>
		public string DeviceSerialNumber { get; set; }

		/// <summary>
		/// Gets or sets the number of detonators recorded
		/// </summary>
		public int? NumberOfDetonators { get; set; }

		/// <summary>
		/// Gets or sets the battery charge time (BM3 only, null for BM2)
		/// </summary>
		public string BatteryChargeTime { get; set; }
	}
}
