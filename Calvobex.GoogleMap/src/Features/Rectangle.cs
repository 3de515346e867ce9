namespace Calvobex.GoogleMap.Features
{
  using System;

  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.GeoData;

  /// <summary>
  /// Represents a rectangle feature on the map.
  /// </summary>
  public class Rectangle : PortableFeature
  {
    private bool editable;
    private LatLngBounds bounds;

    /// <summary>
    /// Gets a value indicating whether this instance is editable within the map.
    /// </summary>
    public bool Editable
    {
      get { return this.editable; }
      internal set { this.editable = value; }
    }

    /// <summary>
    /// Gets a value indicating the bounds of this rectangle.
    /// </summary>
    public LatLngBounds Bounds
    {
      get { return this.bounds; }
      internal set { this.bounds = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Rectangle" /> class.
    /// </summary>
    /// <param name="bounds">The bounds of the rectangle.</param>
    public Rectangle(LatLngBounds bounds)
      : base(EFeatureType.Rectangle)
    {
      this.Editable = false;
      this.Bounds = bounds;
    }

    /// <summary>
    /// Gets the <seealso cref="RectangleDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="RectangleDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public RectangleDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for an unset mode, or when the stored settings are of another kind.
      return this.GetFeatureDisplaySettings(displayMode) as RectangleDisplaySettings;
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
      if (!(obj is Rectangle other))
        return false;

      if (obj == this)
        return true;

      // Visibility and type are not compared; bounds equality depends on how the bounds type
      // defines ==.
      return
        this.Inspectable == other.Inspectable &&
        this.Clickable == other.Clickable &&
        this.DoubleClickable == other.DoubleClickable &&
        this.Draggable == other.Draggable &&
        this.ZIndex == other.ZIndex &&
        this.Editable == other.Editable &&
        this.Bounds == other.Bounds;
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
      // Only the bounds are printed; flags and z-index are omitted.
      return $"{{ Bounds: {this.Bounds} }}";
    }
  }
}
