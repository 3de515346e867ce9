namespace DALDARA.DeviceConnect.Enum
{
	/// <summary>
	/// Represents the longitue hemisphere
	/// </summary>
	public enum LongitudeDirection
	{
		/// <summary>
		/// First member is zero, so an unparsed direction defaults to Invalid.
		/// </summary>
		Invalid,
		E,
		W,
	}
}
