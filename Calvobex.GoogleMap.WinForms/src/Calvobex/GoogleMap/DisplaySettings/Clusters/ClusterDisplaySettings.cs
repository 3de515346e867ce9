/*
 * Keeps a colour for each cluster size, falling back to blue for any size never set. Also defines
 * a small internal type that names and draws one cluster marker image. Equality and hashing go
 * through GetClusterColor for every ClusterSizeOption value, so an unset size and a size set to
 * blue compare equal.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Calvobex.GoogleMap.DisplaySettings.Clusters
{
    /// <summary>
    /// The colour of a cluster marker for each cluster size.
    /// </summary>
    public class ClusterDisplaySettings
    {
        private readonly Dictionary<ClusterSizeOption, CalvobexColor> colors = new Dictionary<ClusterSizeOption, CalvobexColor>();

        public CalvobexColor GetClusterColor(ClusterSizeOption size)
        {
            return colors.TryGetValue(size, out CalvobexColor color) ? color : CalvobexColor.Blue;
        }

        public void SetClusterColor(ClusterSizeOption size, CalvobexColor color)
        {
            colors[size] = color;
        }

        /// <summary>
        /// A null source returns false and changes nothing. Otherwise this instance's colours are
        /// replaced entirely, so sizes missing from the source fall back to blue.
        /// </summary>
        public bool CopyFrom(ClusterDisplaySettings other)
        {
            if (other == null)
                return false;

            colors.Clear();
            foreach (KeyValuePair<ClusterSizeOption, CalvobexColor> pair in other.colors)
                colors[pair.Key] = pair.Value;
            return true;
        }

        public override bool Equals(object obj)
        {
            ClusterDisplaySettings other = obj as ClusterDisplaySettings;
            return other != null && System.Enum.GetValues(typeof(ClusterSizeOption)).Cast<ClusterSizeOption>()
                .All(size => GetClusterColor(size).Equals(other.GetClusterColor(size)));
        }

        public override int GetHashCode()
        {
            return System.Enum.GetValues(typeof(ClusterSizeOption)).Cast<ClusterSizeOption>()
                .Aggregate(0, (hash, size) => hash ^ GetClusterColor(size).GetHashCode() << (int)size);
        }
    }
}

/// <summary>
/// One cluster marker image: its size class and colour.
/// </summary>
internal class ClusterStyleInfo
{
    internal Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterSizeOption Size { get; set; }

    internal Calvobex.GoogleMap.DisplaySettings.CalvobexColor Color { get; set; }

    // The same two values under the other names the callers use.
    internal Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterSizeOption SizeOption { get => Size; set => Size = value; }

    internal Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterSizeOption ClusterSizeOption { get => Size; set => Size = value; }

    internal Calvobex.GoogleMap.DisplaySettings.Clusters.ClusterSizeOption ClusterSize { get => Size; set => Size = value; }

    /// <summary>
    /// The size name and the colour channels are joined by a colon, so two styles with the same
    /// size and colour give the same text.
    /// </summary>
    internal string GetSettingSignature()
    {
        return Size + ":" + Color.ToChannelString();
    }

    /// <summary>
    /// Draws the cluster as a filled circle with a lighter ring, filling the graphics' bounds.
    /// </summary>
    internal void DrawUsing(Graphics graphics)
    {
        // VisibleClipBounds sets the drawing area, so the caller's target or clip decides how
        // large the marker is.
        RectangleF bounds = graphics.VisibleClipBounds;
        System.Drawing.Color fill = Calvobex.GoogleMap.DisplaySettings.CalvobexColor.ConvertToDrawingColor(Color);
        // For a 32-pixel-wide area the ring is 4 pixels, so a 24-pixel solid disc sits inside a
        // half-transparent 32-pixel halo.
        float ring = bounds.Width / 8F;
        using (SolidBrush halo = new SolidBrush(System.Drawing.Color.FromArgb(fill.A / 2, fill)))
            graphics.FillEllipse(halo, bounds);
        using (SolidBrush brush = new SolidBrush(fill))
            graphics.FillEllipse(brush, bounds.X + ring, bounds.Y + ring, bounds.Width - ring * 2F, bounds.Height - ring * 2F);
    }
}
