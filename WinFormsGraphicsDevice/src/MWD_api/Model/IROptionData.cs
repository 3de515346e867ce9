/*
 * Wraps a single GpsQualityData value as the content of option data.
 */
namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class IROptionData
    {
        public GpsQualityData GpsQualityData { get; set; }
    }
}
