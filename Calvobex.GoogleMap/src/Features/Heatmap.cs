namespace Calvobex.GoogleMap.Features
{
  using System.Collections.Generic;

  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.GeoData;

  /// <summary>
  /// Represents a heatmap feature on the map.
  /// </summary>
  public class Heatmap : Feature
  {
    private List<LatLng> latLngCollection;

    /// <summary>
    /// Gets the set of <see cref="LatLng"/> values that make up this heatmap feature.
    /// </summary>
    public List<LatLng> LatLngCollection
    {
      get { return this.latLngCollection; }
      internal set { this.latLngCollection = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Heatmap"/> class.
    /// </summary>
    /// <param name="latCollection">The coordinates that make up the heatmap.</param>
    public Heatmap(List<LatLng> latCollection)
      : base(EFeatureType.Heatmap)
    {
      this.LatLngCollection = latCollection;
    }

    /// <summary>
    /// Gets the <seealso cref="HeatmapDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="HeatmapDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public HeatmapDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      return this.GetFeatureDisplaySettings(displayMode) as HeatmapDisplaySettings;
    }

    /// <summary>
    /// Empties the <see cref="LatLngCollection"/>.
    /// </summary>
    public void Clear()
    {
      // Clears the shared list in place, so any other holder of that list instance sees it emptied
      // too; throws if the list is null.
      this.LatLngCollection.Clear();
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      // Heatmaps are not portable features, so only visibility and point list count here.
      if (!(obj is Heatmap other))
        return false;

      if (obj == this)
        return true;

      // The lists are compared with ==, so two heatmaps are equal only when they hold the very
      // same list instance, not just the same points.
      return
        this.Visible == other.Visible &&
        this.LatLngCollection == other.LatLngCollection;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <inheritdoc />
    public override string ToString()
    {
      // A null point list prints as a count of zero.
      return $"{{ Count: ({this.LatLngCollection?.Count ?? 0}) }}";
    }
  }
}
