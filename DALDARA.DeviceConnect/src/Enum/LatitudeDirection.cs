namespace DALDARA.DeviceConnect.Enum
{
	/// <summary>
	/// Represents the latitude hemisphere
	/// </summary>
	public enum LatitudeDirection
	{
		/// <summary>
		/// First member is zero, so an unparsed direction defaults to Invalid.
		/// </summary>
		Invalid,
		N,
		S,
	}
}
