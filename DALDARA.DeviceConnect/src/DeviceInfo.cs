/*
 * Immutable pair of serial number and model; the model's first letter is what the firmware-update
 * detectors use to pick a device type.
 */
namespace DALDARA.DeviceConnect
{
    public class DeviceInfo
    {
        public string SerialNumber { get; }
        public string Model { get; }

        public DeviceInfo(string sn, string model)
        {
            SerialNumber = sn;
            Model = model;
        }

        public override string ToString()
        {
            return $"SerialNumber:{SerialNumber} Model:{Model}";
        }
    }
}
