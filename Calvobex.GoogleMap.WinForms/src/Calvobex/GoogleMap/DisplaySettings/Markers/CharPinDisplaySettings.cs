using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
  /// <summary>
  /// This class defines the display settings for a character pin marker on a map.
  /// </summary>
  public class CharPinDisplaySettings : MarkerDisplaySettings
  {
    /// <summary>
    /// Gets or sets the predefined pin style which determines filled and/or stroked outline
    /// and the corresponding color.
    /// </summary>
    public PinStyleOption PinStyle { get; set; }
    /// <summary>
    /// Gets or sets the character color.
    /// </summary>
    public CalvobexColor CharColor { get; set; }
    /// <summary>
    /// Gets or sets the star fill color.
    /// </summary>
    public CalvobexColor StarFillColor { get; set; }

    /// <summary>
    /// Parameterless constructor used for (de)serialization purposes.
    /// </summary>
    public CharPinDisplaySettings() : base(FeatureTypeOption.CharPin, CalvobexColor.Red)
    {
      PinStyle = PinStyleOption.Default;
      CharColor = CalvobexColor.Black;
      StarFillColor = CalvobexColor.Yellow;
    }

    /// <summary>
    /// Overridden, assigns the values of another instance, with equal type, to self;
    /// returns false otherwise.
    /// </summary>
    public override bool CopyFrom(DisplaySettings displaySettings)
    {
      CharPinDisplaySettings charPinSettings = displaySettings as CharPinDisplaySettings;

      if (charPinSettings is null || !base.CopyFrom(displaySettings))
        return false;

      PinStyle = charPinSettings.PinStyle;
      StarFillColor = charPinSettings.StarFillColor;
      CharColor = charPinSettings.CharColor;
      return true;
    }

    /// <summary>
    /// Overridden, returns a hash code from its properties.
    /// </summary>
    public override int GetHashCode()
    {
      PinStyleOption pinStyle = PinStyle;
      CalvobexColor relevantColor = CharColor;
      CalvobexColor starFillColor = StarFillColor;

      return base.GetHashCode() ^ pinStyle.GetHashCode() ^ relevantColor.GetHashCode() ^ starFillColor.GetHashCode();
    }
  }
}
