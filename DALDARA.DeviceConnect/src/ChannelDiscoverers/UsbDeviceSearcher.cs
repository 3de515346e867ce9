using System.Linq;
using System.Management;

namespace DALDARA.DeviceConnect.ChannelDiscoverers
{
	public static class UsbDeviceSearcher
	{
		/// <summary>
		/// Returns the VID&PID for a specific COM port (when assigned to USB device) (otherwise null)
		/// </summary>
		/// <param name="port">Name of the port (ex. COM09)</param>
		/// <returns></returns>
		public static string GetHardwareId(string port)
		{
			// Scans every Plug and Play entity, so the cost grows with the number of devices on
			// the machine.
			using (var searcher = new ManagementObjectSearcher(@"root\CIMV2", @"SELECT * FROM Win32_PnPEntity"))
			{
				foreach (var entity in searcher.Get())
				{
					var caption = (string)entity["Caption"];
					string[] hardwareIdList = (string[])entity["HardwareID"];
					if (caption == null) continue;
					// The port name is taken from the caption text, e.g. "USB Serial Device
					// (COM9)" gives "COM9"; the comparison is exact and case sensitive.
					var pos = caption.IndexOf("(COM");
					// Entities without hardware IDs or without a COM suffix in the caption are
					// skipped.
					if (!(hardwareIdList?.Length > 0) || pos <= -1) continue;
					var portName = caption.Substring(pos + 1).TrimEnd(')');
					if (portName != port) continue;
					// The first hardware ID of the entity that contains both VID_ and PID_ is
					// taken.
					var hardwareId = hardwareIdList.FirstOrDefault(x => x.Contains("VID_") && x.Contains("PID_"));
					if (hardwareId != null)
						return hardwareId;
				}
			}
			// Null means no matching USB entity was found for the port.
			return null;
		}
	}
}
