using DALDARA.DeviceConnect.Enum;

namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// Response header of BM2 or BM3 delay file, AKA, $HHEADER response
	/// </summary>
	public class BlastingMachineReceivedHeader : DetonatorsReceivedHeader
	{
		/// <summary>
		/// The blasting machine protocol
		/// </summary>
		public BlastingMachineProtocol Protocol { get; set; }

		/// <summary>
		/// The number of charges that can be sent by the blasting machine over one branch
		/// </summary>
		public int NumberOfCharges { get; set; }

		/// <summary>
		/// Last recorded battery hour voltage (BM3 only)
		/// </summary>
		public double BatteryHourVoltage { get; set; }
	}
}
