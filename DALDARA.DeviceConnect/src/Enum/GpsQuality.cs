namespace DALDARA.DeviceConnect.Enum
{
	/// <summary>
	/// Represents the GPS fix quality
	/// </summary>
	public enum GpsQuality
	{
		/// <summary>
		/// Values match the GGA fix quality codes used by the receiver; 3 is not defined here.
		/// </summary>
		Fix2D = 1,
		Fx3D = 2,
		RtkFixed = 4,
		RtkFloat = 5
	}
}
