namespace Calvobex.GoogleMap.Features.Markers
{
  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.DisplaySettings.Markers;

  /// <summary>
  /// Represents a foampin marker on the map.
  /// </summary>
  public class FoamPin : TextMarker
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FoamPin"/> class.
    /// </summary>
    public FoamPin(double lat, double lng, string description, string text)
      : base(EFeatureType.MarkerFoamPin, lat, lng, description, text)
    {
    }

    /// <summary>
    /// Gets the <seealso cref="FoamPinDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="FoamPinDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public FoamPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for a mode with no settings, or when the stored settings are not
      // foam pin settings, since the cast uses as.
      return this.GetFeatureDisplaySettings(displayMode) as FoamPinDisplaySettings;
    }
  }
}
