namespace Calvobex.GoogleMap.Features.Markers
{
  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.DisplaySettings.Markers;

  /// <summary>
  /// Represents a ballpin marker on the map.
  /// </summary>
  public class BallPin : TextMarker
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BallPin"/> class.
    /// </summary>
    public BallPin(double lat, double lng, string description, string text)
      : base(EFeatureType.MarkerBallPin, lat, lng, description, text)
    {
    }

    /// <summary>
    /// Gets the <seealso cref="BallPinDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="BallPinDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public BallPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for a mode with no settings, or when the stored settings are not
      // ball pin settings, since the cast uses as.
      return this.GetFeatureDisplaySettings(displayMode) as BallPinDisplaySettings;
    }
  }
}
