namespace Calvobex.GoogleMap.Features.Markers
{
  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.DisplaySettings.Markers;

  /// <summary>
  /// Represents a bubblepin marker on the map.
  /// </summary>
  public class BubblePin : TextMarker
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="BubblePin"/> class.
    /// </summary>
    public BubblePin(double lat, double lng, string description, string text)
      : base(EFeatureType.MarkerBubblePin, lat, lng, description, text)
    {
    }

    /// <summary>
    /// Gets the <seealso cref="BubblePinDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="BubblePinDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public BubblePinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for a mode with no settings, or when the stored settings are not
      // bubble pin settings, since the cast uses as.
      return this.GetFeatureDisplaySettings(displayMode) as BubblePinDisplaySettings;
    }
  }
}
