namespace Calvobex.GoogleMap.Features
{
  using System;

  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.GeoData;

  /// <summary>
  /// Represents a polyline feature on the map.
  /// </summary>
  public class Polyline : PortableFeature
  {
    private bool editable;
    private Path path;

    /// <summary>
    /// Gets a value indicating whether this instance is editable within the map.
    /// </summary>
    public bool Editable
    {
      get { return this.editable; }
      internal set { this.editable = value; }
    }

    /// <summary>
    /// Gets the <seealso cref="Path"/> that this polyline feature represents.
    /// </summary>
    public Path Path
    {
      get { return this.path; }
      internal set { this.path = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <seealso cref="Polyline"/> class.
    /// </summary>
    /// <param name="path">The path of the polyline.</param>
    public Polyline(Path path)
      : base(EFeatureType.Polyline)
    {
      this.Editable = false;
      this.Path = path;
    }

    /// <summary>
    /// Gets the <seealso cref="PolylineDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="PolylineDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public PolylineDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for an unset mode, or when the stored settings are of another kind.
      return this.GetFeatureDisplaySettings(displayMode) as PolylineDisplaySettings;
    }

    /// <summary>
    /// Sets the <see cref="Path"/> to an empty one.
    /// </summary>
    public void Clear()
    {
      // Unlike polygon and heatmap, this swaps in a fresh path, so any caller still holding the
      // old path keeps its points.
      this.Path = new Path();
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
      if (!(obj is Polyline other))
        return false;

      if (obj == this)
        return true;

      // Visibility and type are not compared, so a hidden polyline can equal a visible one with
      // the same path and flags.
      return
        this.Inspectable == other.Inspectable &&
        this.Clickable == other.Clickable &&
        this.DoubleClickable == other.DoubleClickable &&
        this.Draggable == other.Draggable &&
        this.ZIndex == other.ZIndex &&
        this.Editable == other.Editable &&
        this.Path == other.Path;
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
      return $"{{ Path: {this.Path} }}";
    }
  }
}
