namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// Represents a latitude or longitude coordinate
	/// </summary>
	public class GpsCoordinate
	{
		/// <summary>
		/// Gets or sets the degrees of the coordinate
		/// </summary>
		public byte Deg { get; set; }

		/// <summary>
		/// Gets or sets the minut of the coordinate
		/// </summary>
		public double Min { get; set; }
	}
}
