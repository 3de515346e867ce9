namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// Marker sizes; BallPinDisplaySettings.GetPoint holds one anchor point for each of the three.
    /// </summary>
    public enum EMarkerSize
    {
        Small,
        Medium,
        Large
    }
}
