namespace Calvobex.GoogleMap.Features
{
  using System;

  /// <summary>
  /// This class acts as a base class for the interactive feature types the <seealso cref="GoogleMapView"/> can show
  /// on the map.
  /// </summary>
  public abstract class PortableFeature : Feature
  {
    private bool inspectable;
    private bool clickable;
    private bool doubleClickable;
    private bool draggable;
    private int zIndex;

    /// <summary>
    /// Gets a value indicating whether this instance is inspectable when clicking on it in the map.
    /// </summary>
    public bool Inspectable
    {
      get { return this.inspectable; }
      internal set { this.inspectable = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is clickable in the map.
    /// </summary>
    public bool Clickable
    {
      get { return this.clickable; }
      internal set { this.clickable = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is double clickable in the map.
    /// </summary>
    public bool DoubleClickable
    {
      get { return this.doubleClickable; }
      internal set { this.doubleClickable = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is draggable within the map.
    /// </summary>
    public bool Draggable
    {
      get { return this.draggable; }
      internal set { this.draggable = value; }
    }

    /// <summary>
    /// Gets a value indicating whether this feature is prioritized to be drawn on top one the other.
    /// </summary>
    public int ZIndex
    {
      get { return this.zIndex; }
      internal set { this.zIndex = value; }
    }

    protected PortableFeature(EFeatureType type)
      : base(type)
    {
      // New interactive features start inspectable, clickable and double clickable but not
      // draggable, at z-index zero.
      this.Inspectable = true;
      this.Clickable = true;
      this.DoubleClickable = true;
      this.Draggable = false;
      this.ZIndex = default(int);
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
      if (!(obj is PortableFeature other))
        return false;

      if (obj == this)
        return true;

      // Compares only the interaction flags and z-index; the base Equals is not called, so type
      // and visibility are ignored.
      return
        this.Inspectable == other.Inspectable &&
        this.Clickable == other.Clickable &&
        this.DoubleClickable == other.DoubleClickable &&
        this.Draggable == other.Draggable &&
        this.ZIndex == other.ZIndex;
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
      // Adds nothing to the base text, so interaction flags never appear in the output.
      return base.ToString();
    }
  }
}
