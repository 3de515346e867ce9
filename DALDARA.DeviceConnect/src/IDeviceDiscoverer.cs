namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Factory capable of creating a device instance object as specified by TDevice
	/// </summary>
	/// <typeparam name="TDevice">TDevice must inherit from Device</typeparam>
	public interface IDeviceDiscoverer<TDevice> where TDevice : Device
	{
		/// <summary>
		/// Detects an instance of a TDevice
		/// </summary>
		/// <returns></returns>
		TDevice GetDevice();
	}
}
