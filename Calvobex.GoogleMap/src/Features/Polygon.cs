namespace Calvobex.GoogleMap.Features
{
  using System;
  using System.Collections.Generic;

  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.GeoData;

  /// <summary>
  /// Represents a polygon feature on the map.
  /// </summary>
  public class Polygon : PortableFeature
  {
    private bool editable;
    private List<Path> paths;

    /// <summary>
    /// Gets a value indicating whether this instance is editable within the map.
    /// </summary>
    public bool Editable
    {
      get { return this.editable; }
      internal set { this.editable = value; }
    }

    /// <summary>
    /// Gets the set of <see cref="Path"/>s that make up this polygon feature.
    /// </summary>
    public List<Path> Paths
    {
      get { return this.paths; }
      internal set { this.paths = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <seealso cref="Polygon"/> class.
    /// </summary>
    /// <param name="paths">The paths that make up the polygon.</param>
    public Polygon(List<Path> paths)
      : base(EFeatureType.Polygon)
    {
      this.Editable = false;
      this.Paths = paths;
    }

    /// <summary>
    /// Gets the <seealso cref="PolygonDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="PolygonDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public PolygonDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for an unset mode, or when the stored settings are of another kind.
      return this.GetFeatureDisplaySettings(displayMode) as PolygonDisplaySettings;
    }

    /// <summary>
    /// Empties the <see cref="Paths"/>.
    /// </summary>
    public void Clear()
    {
      // Empties the existing list in place rather than replacing it, so every holder of that list
      // sees the change; throws if the list is null.
      this.Paths.Clear();
    }

    /// <summary>
    /// Returns a value indicating whether the specified object is equal to <c>this</c> instance.
    /// </summary>
    /// <param name="obj">The object to compare with <c>this</c> instance.</param>
    /// <returns>
    /// <c>true</c> if <see cref="T:System.Object" /> is equal to this instance
    /// <c>false</c> otherwise.
    /// </returns>
    public override bool Equals(object obj)
    {
      if (!(obj is Polygon other))
        return false;

      if (obj == this)
        return true;

      // Paths are compared with ==, so equal polygons must share the same list instance; equal
      // coordinates in separate lists do not match.
      return
        this.Inspectable == other.Inspectable &&
        this.Clickable == other.Clickable &&
        this.DoubleClickable == other.DoubleClickable &&
        this.Draggable == other.Draggable &&
        this.ZIndex == other.ZIndex &&
        this.Editable == other.Editable &&
        this.Paths == other.Paths;
    }

    /// <summary>
    /// Serves as a hash function for a particular type.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Returns a <see cref="System.String" /> that represents this instance.
    /// </summary>
    public override string ToString()
    {
      // Prints the number of paths, not the points; a null list prints zero.
      return $"{{ Paths: ({this.Paths?.Count ?? 0}) }}";
    }
  }
}
