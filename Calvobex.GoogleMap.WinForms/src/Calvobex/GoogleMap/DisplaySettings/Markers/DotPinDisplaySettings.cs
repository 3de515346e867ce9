using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
  /// <summary>
  /// This class defines the display settings for a dot pin (marker) on a map.
  /// </summary>
  public class DotPinDisplaySettings : MarkerDisplaySettings
  {
    /// <summary>
    /// Gets or sets the predefined pin style which determines filled and/or stroked outline
    /// and the corresponding color.
    /// </summary>
    public PinStyleOption PinStyle { get; set; }
    /// <summary>
    /// Gets or sets the color of the centered (relatively) marker dot.
    /// </summary>
    public CalvobexColor DotColor { get; set; }
    /// <summary>
    /// Gets or sets the star fill color.
    /// </summary>
    public CalvobexColor StarFillColor { get; set; }

    /// <summary>
    /// Parameterless constructor used for (de)serialization purposes.
    /// </summary>
    public DotPinDisplaySettings() : base(FeatureTypeOption.DotPin, CalvobexColor.Orange)
    {
      PinStyle = PinStyleOption.Default;
      DotColor = CalvobexColor.Black;
      StarFillColor = CalvobexColor.Yellow;
    }

    /// <summary>
    /// Overridden, returns a hash code from its properties.
    /// </summary>
    public override int GetHashCode()
    {
      PinStyleOption pinStyle = PinStyle;
      CalvobexColor dotColor = DotColor;
      CalvobexColor starFillColor = StarFillColor;

      return base.GetHashCode() ^ pinStyle.GetHashCode() ^ dotColor.GetHashCode() ^ starFillColor.GetHashCode();
    }
  }
}
