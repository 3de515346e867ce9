using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features
{
    public abstract partial class Feature
    {
        /// <summary>
        /// The display settings kept for a display mode (under each name the features use).
        /// </summary>
        internal global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings GetFeatureDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
            => displaySettingsByMode[(int)displayMode];

        internal global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings GetDisplaySettingsCore(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
            => GetFeatureDisplaySettings(displayMode);

        internal global::Calvobex.GoogleMap.DisplaySettings.DisplaySettings GetDisplaySettingsFor(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
            => GetFeatureDisplaySettings(displayMode);
    }
}

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public partial class FoamPinDisplaySettings
    {
        /// <summary>
        /// The anchor of a foam pin of each size: the tip, at the middle of the bottom edge.
        /// </summary>
        private static readonly Point[] anchorPoints =
        {
            new Point((int)MarkerSizeFormatter.GetWidth(MarkerSizeOption.Small) / 2, (int)MarkerSizeFormatter.GetHeight(MarkerSizeOption.Small)),
            new Point((int)MarkerSizeFormatter.GetWidth(MarkerSizeOption.Medium) / 2, (int)MarkerSizeFormatter.GetHeight(MarkerSizeOption.Medium)),
            new Point((int)MarkerSizeFormatter.GetWidth(MarkerSizeOption.Large) / 2, (int)MarkerSizeFormatter.GetHeight(MarkerSizeOption.Large)),
            new Point((int)MarkerSizeFormatter.GetWidth(MarkerSizeOption.ExtraLarge) / 2, (int)MarkerSizeFormatter.GetHeight(MarkerSizeOption.ExtraLarge)),
        };
    }
}

/// <summary>
/// Pixel sizes of the drawn markers: 30, 40, 50 and 60 pixels high from Small to ExtraLarge, four
/// fifths as wide (40 high by 32 wide is the standard marker).
/// </summary>
internal static class MarkerSizeFormatter
{
    internal static double GetHeight(MarkerSizeOption size) => 30 + 10 * (int)size;

    internal static double GetWidth(MarkerSizeOption size) => GetHeight(size) * 0.8;

    internal static string Format(MarkerSizeOption size) => size.ToString();

    internal static string AsString(this MarkerSizeOption size) => Format(size);

    internal static string GetString(this MarkerSizeOption size) => Format(size);
}

/// <summary>
/// Stroke and text placement of the drawn markers.
/// </summary>
internal static class SizeMetrics
{
    /// <summary>
    /// Border width: one twentieth of the marker's height.
    /// </summary>
    internal static double GetBorderWidth(MarkerSizeOption size) => MarkerSizeFormatter.GetHeight(size) / 20;

    /// <summary>
    /// How far text drawn above the marker is raised: half the marker's height.
    /// </summary>
    internal static int GetHalfHeight(MarkerSizeOption size) => (int)MarkerSizeFormatter.GetHeight(size) / 2;
}

internal static class MarkerSizeExtensions
{
    /// <summary>
    /// The marker size as it goes into a settings definition.
    /// </summary>
    internal static string ToDefinitionValue(MarkerSizeOption size) => ((int)size).ToString();
}

internal static class TextPositionFormatter
{
    /// <summary>
    /// The text position as it goes into a settings definition.
    /// </summary>
    internal static string ToDefinitionValue(int position) => position.ToString();

    /// <summary>
    /// One colour channel as two hex digits.
    /// </summary>
    internal static string ToStringAsHexFormat(byte channel) => channel.ToString("X2");
}

internal static class Common
{
    /// <summary>
    /// The placeholder an empty value is written as (see <see cref="ValueParser.NullIfPlaceholder"/>).
    /// </summary>
    internal static readonly string BlankString = StringLookup2.hyx("", 61355);
}

internal static class ControlHandles
{
    /// <summary>
    /// Whether the control has a live window handle, so BeginInvoke/Invoke may be called on it.
    /// </summary>
    internal static bool hll(Control control) => control.IsHandleCreated && !control.IsDisposed;
}

/// <summary>
/// The proxy the map's web requests go through: the address and port set on the map are applied
/// to the process's default web proxy, and the one in use before is put back on restore.
/// </summary>
internal static class ProxySettings
{
    private static IWebProxy savedProxy;

    internal static string ProxyServer { get; set; } = string.Empty;

    internal static uint ProxyPort { get; set; }

    internal static void SaveProxySettings()
    {
        if (savedProxy == null)
            savedProxy = WebRequest.DefaultWebProxy;
        WriteProxyAddress();
    }

    internal static bool WriteProxyAddress()
    {
        if (string.IsNullOrEmpty(ProxyServer))
            return false;

        WebRequest.DefaultWebProxy = new WebProxy(ProxyServer, (int)ProxyPort);
        return true;
    }

    internal static void RestoreProxy()
    {
        if (savedProxy != null)
            WebRequest.DefaultWebProxy = savedProxy;
        savedProxy = null;
    }
}

/// <summary>
/// Names of the page functions the clusterable dot pin layer calls.
/// </summary>
internal static class JSFunction
{
    internal const string InsertClusterDotPinToDotPinLayer = "InsertClusterDotPinToDotPinLayer";
    internal const string RemoveLastClusterPinInDotPinLayer = "RemoveLastClusterPinInDotPinLayer";
    internal const string UpdateClusterDotPinInDotPinLayer = "UpdateClusterDotPinInDotPinLayer";
    internal const string UpdateClusterDotPinMarkerPosition = "UpdateClusterDotPinMarkerPosition";
}
