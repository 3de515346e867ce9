namespace DALDARA.DeviceConnect.Model
{
	/// <summary>
	/// The data received from a logger or blasting machine
	/// </summary>
	/// <typeparam name="THeader">The type of header received from a logger or blasting machine</typeparam>
	public class DetonatorsReceivedData<THeader>
	{
		/// <summary>
		/// Gets or sets the response header
		/// </summary>
		public THeader Header { get; set; }

		/// <summary>
		/// Gets or sets a list of received detonators
		/// </summary>
		public ReceivedDetonator[] Detonators { get; set; }
	}
}
