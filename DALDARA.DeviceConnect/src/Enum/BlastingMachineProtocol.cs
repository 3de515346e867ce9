namespace DALDARA.DeviceConnect.Enum
{
	/// <summary>
	/// The type of blasting machine being accessed
	/// </summary>
	public enum BlastingMachineProtocol
	{
		/// <summary>
		/// Zero is the default, so an unset protocol reads as Invalid.
		/// </summary>
		Invalid = 0,
		BM2 = 1,
		BM3 = 2
	}
}
