namespace Calvobex.GoogleMap.Features.Markers
{
  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.DisplaySettings.Markers;

  /// <summary>
  /// Represents an icon marker on the map.
  /// </summary>
  public class Icon : TextMarker
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Icon"/> class.
    /// </summary>
    public Icon(double lat, double lng, string description, string text)
      : base(EFeatureType.MarkerIcon, lat, lng, description, text)
    {
    }

    /// <summary>
    /// Gets the <seealso cref="IconDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="IconDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public IconDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for a mode with no settings, or when the stored settings are not
      // icon settings, since the cast uses as.
      return this.GetFeatureDisplaySettings(displayMode) as IconDisplaySettings;
    }
  }
}
