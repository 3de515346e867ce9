using Calvobex.GoogleMap.Features;
using System.Drawing;
using System.Text;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
  /// <summary>
  /// This class defines the display settings for a generic, or drawable, text marker on a map.
  /// </summary>
  public abstract class DrawableMarkerDisplaySettings : TextableMarkerDisplaySettings
  {
    /// <summary>
    /// Gets or sets predefined marker size.
    /// </summary>
    public MarkerSizeOption Size { get; set; }
    /// <summary>
    /// Gets or sets border (stroke) color.
    /// </summary>
    public CalvobexColor BorderColor { get; set; }
    /// <summary>
    /// Gets or sets predefined text position relative to the marker.
    /// </summary>
    public MarkerTextPositionOption TextPosition { get; set; }

    /// <summary>
    /// Protected constructor invoked explicitly in derived subclass parameterless constructor.
    /// </summary>
    protected DrawableMarkerDisplaySettings(FeatureTypeOption featureType, CalvobexColor fillColor) : base(featureType, fillColor)
    {
      Size = MarkerSizeOption.Medium;
      BorderColor = CalvobexColor.Green;
      TextPosition = MarkerTextPositionOption.Outside;
    }

    /// <summary>
    /// Overridden, assigns the values of another instance, with equal type, to self;
    /// returns false otherwise.
    /// </summary>
    public override bool CopyFrom(DisplaySettings obj)
    {
      DrawableMarkerDisplaySettings drawableSettings = obj as DrawableMarkerDisplaySettings;

      if (drawableSettings is null || !base.CopyFrom(obj))
        return false;

      Size = drawableSettings.Size;
      BorderColor = drawableSettings.BorderColor;
      TextPosition = drawableSettings.TextPosition;
      return true;
    }

    /// <summary>
    /// Overridden, checks for equality based on property values.
    /// </summary>
    public override bool Equals(object obj)
    {
      return ((obj as DrawableMarkerDisplaySettings) is null)
        ? false
        : base.Equals(obj)
          ? Size == (obj as DrawableMarkerDisplaySettings).Size
            ? (BorderColor.Equals((obj as DrawableMarkerDisplaySettings).BorderColor))
              ? TextPosition == (obj as DrawableMarkerDisplaySettings).TextPosition
              : false
            : false
          : false;
    }

    /// <summary>
    /// Overridden, returns a hash code from properties.
    /// </summary>
    public override int GetHashCode()
    {
      MarkerSizeOption size = Size;
      CalvobexColor relevantColor = BorderColor;
      MarkerTextPositionOption textPosition = TextPosition;

      return base.GetHashCode() ^ size.GetHashCode() ^ relevantColor.GetHashCode() ^ textPosition.GetHashCode();
    }

    /// <summary>
    /// Overridden, appends the marker size, border color and text position to the definition.
    /// </summary>
    internal override string GetJsonText()
    {
      StringBuilder json = new StringBuilder("");

      json.Append(base.GetJsonText());
      json.Append("");
      json.Append(MarkerSizeExtensions.ToDefinitionValue(Size));
      json.Append("");
      json.Append(BorderColor.ToChannelString());
      json.Append("");
      json.Append(TextPositionFormatter.ToDefinitionValue((int)TextPosition));
      return json.ToString();
    }

    internal abstract void DrawMarker(Graphics graphics);
    internal abstract int GetDrawOrder();
  }
}
