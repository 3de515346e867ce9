/*
 * Declares the fields and public events of a Windows Forms user control that hosts a WebView2
 * browser view; it is one part of a partial class. Static fields hold settings and helpers shared
 * by every Map instance in the process. Instance fields hold per-control service objects and
 * collections. The events report map state changes and mouse actions on the map and on polylines.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevations;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.Geocodings;
using Calvobex.GoogleMap.Geometries;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Places;
using Microsoft.Web.WebView2.WinForms;

namespace Calvobex.GoogleMap;

/// <summary>
/// A Google map controler.
/// </summary>
public partial class Map : UserControl
{
	#region Private fields

	/// <summary>
	/// Static readonly fields with no initializer can be assigned only in a static constructor, so
	/// these values are fixed once the type is initialized and shared by all controls.
	/// </summary>
	private static readonly SharedSetting<bool> s_enableDebug;

	private static readonly SharedSetting<ECultureType> s_culture;

	private static readonly SharedSetting<string> s_apiKey;

	private static readonly SharedSetting<string> s_region;

	private static readonly MapFontConverter s_fontConverter;

	private static readonly MapJsonSerializer s_serializer;

	private static readonly SharedSetting<DateTime> s_startTime;

	private static readonly object s_syncRoot;

	/// <summary>
	/// Unlike the fields above, s_instanceCount and s_logWriter are not readonly, so they can
	/// change after type initialization, and every Map instance sees the change.
	/// </summary>
	private static int s_instanceCount;

	private static LogWriter s_logWriter;

    /// <summary>
    /// These readonly instance fields have no initializers, so each is set only in a constructor
    /// and stays fixed for the life of the control.
    /// </summary>
    private readonly ResourceServer.RequestHandler m_resourceHandler;

    private readonly GoogleApi m_googleApi;

    private readonly InteropHost m_interopHost;

    private readonly FeatureLayers.DataClient m_scriptInvoker;

    /// <summary>
    /// The fields from here to m_isInitialized are not readonly and may be reassigned after
    /// construction.
    /// </summary>
    private FeatureLayerCollection m_featureLayers;

    private Geocoder m_geocoder;

    private DirectionsService m_directionsService;

    private ElevationService m_elevationService;

    private PlacesService m_placesService;

    private KmlLayerCollection m_kmlLayers;

    private DataService m_dataService;

    private GeometryService m_geometryService;

    private bool m_isInitialized;

	private IContainer components;

	private WebView2 m_webView;

    #endregion

    #region Public Events

    public event EventHandler<MapInitializedEventArgs> MapInitialized;

    public event EventHandler<MapIdleEventArgs> MapIdle;

    public event EventHandler<MapTypeIdChangedEventArgs> MapTypeIdChanged;

    public event EventHandler<MapCenterChangedEventArgs> MapCenterChanged;

    public event EventHandler<MapZoomChangedEventArgs> MapZoomChanged;

    public event EventHandler<MapBoundsChangedEventArgs> MapBoundsChanged;

    public event EventHandler<MapMouseEventArgs> MapMouseMove;

    public event EventHandler<MapMouseEventArgs> MapMouseUp;

    public event EventHandler<MapMouseEventArgs> MapMouseDown;

    /// <summary>
    /// MapMouseClick and PolylineMouseClick each use their own click argument type. The other mouse
    /// events share MapMouseEventArgs or FeatureMouseEventArgs.
    /// </summary>
    public event EventHandler<MapMouseClickEventArgs> MapMouseClick;

    public event EventHandler<MapMouseEventArgs> MapMouseDoubleClick;

    public event EventHandler<FeatureMouseEventArgs> PolylineMouseMove;

    public event EventHandler<FeatureMouseEventArgs> PolylineMouseOut;

    public event EventHandler<FeatureMouseEventArgs> PolylineMouseOver;

    public event EventHandler<FeatureMouseClickEventArgs> PolylineMouseClick;

    public event EventHandler<FeatureMouseEventArgs> PolylineMouseDoubleClick;

    #endregion
}
