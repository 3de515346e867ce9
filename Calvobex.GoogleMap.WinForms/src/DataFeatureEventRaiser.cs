/*
 * Forwards map operations to a script host by calling named script functions through
 * ReadStringAsync, and keeps a local list of DataFeature objects whose positions are the same
 * indices passed to the index-based script calls. The style methods convert StyleOptions to JSON
 * before sending it, and SerializeFeatures turns the local list into a feature collection string.
 * The handler properties only store the delegates they are given. The constructor sets the host
 * and list, and the other methods use both without null checks.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;

internal partial class DataFeatureEventRaiser
{
    private FeatureHandler layerEvents;

    private FeatureHandler featureEvents;

    private FeatureMouseHandler layerOptions;

    private FeatureBoundsHandler layerState;

    private FeatureBoundsCallback clickHandler;

    private FeatureBoundsCallback hoverHandler;

    private FeatureBoundsCallback dragHandler;

    private FeatureBoundsCallback doubleClickHandler;

    private const string TypeKey = "Type";

    private const string GeometryKey = "Geometry";

    private const string LatKey = "Lat";

    private const string LngKey = "Lng";

    private readonly JavaScriptSerializer serializer;

    private ConnectivityMonitorBase scriptHost;

    private List<DataFeature> dataFeatures;

    internal FeatureHandler LayerEvents
    {
        get { return this.layerEvents; }
        set { this.layerEvents = value; }
    }

    internal FeatureHandler FeatureEvents
    {
        get { return this.featureEvents; }
        set { this.featureEvents = value; }
    }

    internal FeatureMouseHandler LayerOptions
    {
        get { return this.layerOptions; }
        set { this.layerOptions = value; }
    }

    internal FeatureBoundsHandler LayerState
    {
        get { return this.layerState; }
        set { this.layerState = value; }
    }

    internal FeatureBoundsCallback ClickHandler
    {
        get { return this.clickHandler; }
        set { this.clickHandler = value; }
    }

    internal FeatureBoundsCallback HoverHandler
    {
        get { return this.hoverHandler; }
        set { this.hoverHandler = value; }
    }

    internal FeatureBoundsCallback DragHandler
    {
        get { return this.dragHandler; }
        set { this.dragHandler = value; }
    }

    internal FeatureBoundsCallback DoubleClickHandler
    {
        get { return this.doubleClickHandler; }
        set { this.doubleClickHandler = value; }
    }

    internal ConnectivityMonitorBase ScriptHost
    {
        get { return this.scriptHost; }
        private set { this.scriptHost = value; }
    }

    internal List<DataFeature> DataFeatures
    {
        get { return this.dataFeatures; }
        private set { this.dataFeatures = value; }
    }

    /// <summary>
    /// Only this constructor sets the host and the list, so every other method depends on it having
    /// run with a usable host.
    /// </summary>
    public DataFeatureEventRaiser(ConnectivityMonitorBase host)
    {
        this.ScriptHost = host;
        this.DataFeatures = new List<DataFeature>();
        this.serializer = new JavaScriptSerializer();
    }

    internal void CallScriptWithText(string text)
    {
        this.ScriptHost.ReadStringAsync("loadMapJson", new object[] { text });
    }

    internal void CallScriptWithLabel(string text)
    {
        this.ScriptHost.ReadStringAsync("loadMapData", new object[] { text });
    }

    /// <summary>
    /// The script is told to remove the feature before the local entry is cleared and removed. An
    /// index outside the list throws from the indexer after that script call has already gone out.
    /// Removal shifts every later entry down by one.
    /// </summary>
    internal void RemoveFeature(int index)
    {
        this.ScriptHost.ReadStringAsync("callMap", new object[] { index });
        this.DataFeatures[index].Clear();
        this.DataFeatures.RemoveAt(index);
    }

    /// <summary>
    /// The loop counts down so each removal leaves the lower indices unchanged. With three features
    /// it removes 2, then 1, then 0.
    /// </summary>
    internal void RemoveAllFeatures()
    {
        for (int index = DataFeatures.Count - 1; index >= 0; index--)
        {
            this.RemoveFeature(index);
        }
    }

    /// <summary>
    /// A null or empty list returns before any script call, so the script's paths are left as they
    /// were.
    /// </summary>
    internal void SetPaths(List<Path> paths)
    {
        if (paths == null || paths.Count == 0)
        {
            return;
        }

        string pathText = PathExtensions.ToPath(paths);
        this.ScriptHost.ReadStringAsync("setPaths", new object[] { pathText });
    }

    /// <summary>
    /// This returns null when serialization or the feature collection conversion throws, because
    /// the exception is swallowed and the default value is kept.
    /// </summary>
    internal string SerializeFeatures()
    {
        string result = default(string);
        try
        {
            result = this.serializer.Serialize(FeatureCollectionWriter.ToFeatureCollection(this.DataFeatures));
        }
        catch
        {
        }

        return result;
    }

    internal void SetFeatureStyle(int index, StyleOptions style)
    {
        try
        {
            string styleJson = JsonHelper.Serialize<StyleOptionsJs>(StyleOptionsJs.From(style))
            .Replace("\"{{{placeholder}}}\"", "@data");
            this.ScriptHost.ReadStringAsync("setStyle", new object[] { index, styleJson });
        }
        catch (Exception )
        {
        }
    }

    /// <summary>
    /// This follows the same serialize-and-replace steps as SetFeatureStyle. It sends the result to
    /// setDefaultStyle without an index.
    /// </summary>
    internal void SetStyle(StyleOptions style)
    {
        try
        {
            string styleJson = JsonHelper.Serialize<StyleOptionsJs>(StyleOptionsJs.From(style))
            .Replace("\"{{{placeholder}}}\"", "@data");
            this.ScriptHost.ReadStringAsync("setDefaultStyle", new object[] { styleJson });
        }
        catch (Exception )
        {
        }
    }

    /// <summary>
    /// Unlike RemoveFeature, this only passes the index to the script and leaves the local list
    /// unchanged.
    /// </summary>
    internal void CallScriptWithIndex(int index)
    {
        this.ScriptHost.ReadStringAsync("callMapFeature", new object[] { index });
    }
}
