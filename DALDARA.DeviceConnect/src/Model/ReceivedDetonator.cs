using DALDARA.DeviceConnect.Enum;
using System;

namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// Data returned from file read of a logger delay file, AKA, $HLTMID response from a blasting machine;
	///		Assumptions:
	///		- If LoggerProtocol is LG2, BlastingMachineProtocol is either Invalid or BM2, FlagRegister field will be null, 
	///			which in this case to the caller means DetonatorStatus is always left as the default Programmed
	///		- If LoggerProtocol is LG3, BlastingMachineProtocol is either Invalid or BM3, this method assumes that a valid
	///			value (0-8) of FlagRegister field is supplied
	/// </summary>
	public class ReceivedDetonator
	{
		/// <summary>
		/// Gets or sets the 12 digit detonator serial number expressed in ASCII (i.e. a string)
		/// </summary>
		public string SerialNumber { get; set; }

		/// <summary>
		/// Gets or sets the delay in milliseconds
		/// </summary>
		public int? DelayMs { get; set; }

		/// <summary>
		/// Gets or sets the detonator number, a zero based number, 0 being the lead detonator
		/// </summary>
		public int DetonatorNumber { get; set; }

		/// <summary>
		/// Gets or sets the flag register value for the detonator, a zero based number
		/// </summary>
		public int FlagRegister { get; set; }

		/// <summary>
		/// Gets or sets the blasting branch the detonator is on, a zero based number
		/// </summary>
		public int BranchNumber { get; set; }

		/// <summary>
		/// Gets the value that represents that detonator has been deleted
		/// </summary>
		public bool IsDeleted
		{
			get
			{
				// Only 0 and 8 are accepted; any other flag value makes this getter throw, so
				// callers reading LG2 or BM2 data, where the register stays 0, always get false.
				switch (this.FlagRegister)
				{
					case 0:
						return false;
					case 8:
						return true;
					default:
						// Throwing from a property getter means serializers or debuggers reading
						// IsDeleted can fail on unexpected flag values.
						throw new ArgumentOutOfRangeException(nameof(FlagRegister), "Value should be either 0 or 8");
				}
			}
		}

		/// <summary>
		/// Gets or sets the BM3 leakage current in milli amps in direction 1, null if protocol is BM2 or value is not valid
		/// </summary>
		public double? LeakageCurrentDirection1MilliAmps { get; set; }

		/// <summary>
		/// Gets or sets the BM3 leakage current in milli amps in direction 2, null if protocol is BM2 or value is not valid
		/// </summary>
		public double? LeakageCurrentDirection2MilliAmps { get; set; }

		/// <summary>
		/// Gets the gps data for the specified hole where the detonator was fired.
		/// Note: This particular value has no origin response format.  It is used
		/// here to encapsulate the single best gps reading polled at the time the 
		/// detonator was fired, and to avoid unnecessary API changes from asking for
		/// multiple data points separately.
		/// </summary>
		public GpsData GpsData { get; set; }
	}
}
