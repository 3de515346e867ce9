/*
 * Base type for map features: it holds the feature type, visibility, the current display mode and
 * one settings slot per display mode. Subclasses fetch settings through the mode-indexed lookup
 * and cast them to their own settings type, getting null when the mode is None, the slot is empty
 * or the cast fails.
 */
namespace Calvobex.GoogleMap.Features
{
  using System;

  using Calvobex.GoogleMap.DisplaySettings;

  /// <summary>
  /// This class acts as a base class for all feature types the <seealso cref="GoogleMapView"/> can show
  /// on the map.
  /// </summary>
  public abstract class Feature
  {
    private EFeatureType type;
    private bool visible;
    private EFeatureDisplayMode displayMode;
    private readonly FeatureDisplaySettings[] displaySettings;

    public EFeatureType Type
    {
      get { return this.type; }
      private set { this.type = value; }
    }

    public bool Visible
    {
      get { return this.visible; }
      internal set { this.visible = value; }
    }

    public EFeatureDisplayMode DisplayMode
    {
      get { return this.displayMode; }
      internal set { this.displayMode = value; }
    }

    protected Feature(EFeatureType type)
    {
      this.Type = type;
      this.DisplayMode = EFeatureDisplayMode.None;
      // One slot per enum value, indexed by (int)mode, so the enum values must run consecutively
      // from zero.
      this.displaySettings = new FeatureDisplaySettings[Enum.GetValues(typeof(EFeatureDisplayMode)).Length];
      this.Visible = true;
    }

    internal FeatureDisplaySettings GetFeatureDisplaySettings()
    {
      return this.GetFeatureDisplaySettings(this.DisplayMode);
    }

    internal FeatureDisplaySettings GetFeatureDisplaySettings(EFeatureDisplayMode mode)
    {
      if (mode == EFeatureDisplayMode.None)
        return null;

      var settings = this.displaySettings[(int)mode];
      // Owner is reassigned on every read, so a settings object shared by several features points
      // at the last feature that read it.
      if (settings != null)
        settings.Owner = this;

      return settings;
    }

    internal void SetFeatureDisplaySettings(EFeatureDisplayMode mode, FeatureDisplaySettings settings)
    {
      if (mode == EFeatureDisplayMode.None)
        return;

      this.displaySettings[(int)mode] = settings;
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
      if (!(obj is Feature other))
        return false;

      if (obj == this)
        return true;

      // Display mode and settings take no part in equality.
      return
        this.Type == other.Type &&
        this.Visible == other.Visible;
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
      // Hashing on Type alone stays consistent with Equals, because equal features always share a
      // Type.
      return this.Type.GetHashCode();
    }

    /// <inheritdoc />
    public override string ToString()
    {
      return $"{{ Type: {this.Type.ToString()} }}";
    }
  }
}
