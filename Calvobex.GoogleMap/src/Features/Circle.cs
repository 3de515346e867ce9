namespace Calvobex.GoogleMap.Features
{
  using System;

  using Calvobex.GoogleMap.DisplaySettings;
  using Calvobex.GoogleMap.GeoData;

  /// <summary>
  /// Represents a circle feature on the map.
  /// </summary>
  public class Circle : PortableFeature
  {
    private bool editable;
    private LatLng center;
    private double radius;

    /// <summary>
    /// Gets a value indicating whether this instance is editable within the map.
    /// </summary>
    public bool Editable
    {
      get { return this.editable; }
      internal set { this.editable = value; }
    }

    /// <summary>
    /// Gets the center of this circle.
    /// </summary>
    public LatLng Center
    {
      get { return this.center; }
      internal set { this.center = value; }
    }

    /// <summary>
    /// Gets the radius of this circle.
    /// </summary>
    public double Radius
    {
      get { return this.radius; }
      internal set { this.radius = value; }
    }

    /// <summary>
    /// Initializes a new instance of the <seealso cref="Circle"/> class.
    /// </summary>
    /// <param name="center">The center of the circle.</param>
    /// <param name="radius">The radius of the circle.</param>
    public Circle(LatLng center, double radius)
      : base(EFeatureType.Circle)
    {
      this.Editable = false;
      this.Center = center;
      this.Radius = radius;
    }

    /// <summary>
    ///   Gets the <seealso cref="CircleDisplaySettings"/> for this feature based on its <seealso cref="EFeatureDisplayMode"/>.
    /// </summary>
    /// <param name="displayMode">The display mode for which to get the settings.</param>
    /// <returns>
    /// The <seealso cref="CircleDisplaySettings"/> for the given <seealso cref="EFeatureDisplayMode"/>.
    /// </returns>
    public CircleDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode)
    {
      // Returns null for None, for a mode with no settings, or when the stored settings are not
      // circle settings.
      return this.GetFeatureDisplaySettings(displayMode) as CircleDisplaySettings;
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
      // Any non-circle gives false, including null and other portable features with matching
      // flags.
      if (!(obj is Circle other))
        return false;

      if (obj == this)
        return true;

      // Type, visibility, display mode and display settings are not compared, so a hidden circle
      // can equal a visible one with the same geometry and flags.
      return
        this.Inspectable == other.Inspectable &&
        this.Clickable == other.Clickable &&
        this.DoubleClickable == other.DoubleClickable &&
        this.Draggable == other.Draggable &&
        this.ZIndex == other.ZIndex &&
        this.Editable == other.Editable &&
        this.Center == other.Center &&
        this.Radius == other.Radius;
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
      // Only the geometry is shown; the flags and z-index are left out, so two unequal circles can
      // print the same.
      return $"{{ Center: {this.Center}, Radius: {this.Radius} }}";
    }
  }
}
