/*
 * Exposes the map control's public surface: event accessors, service and layer collections, API
 * key and proxy settings, zoom and language values, map type changes and an asynchronous zoom
 * query. Most properties are thin wrappers over private fields or settings objects declared in
 * other parts of the class. The two custom events update their handler fields with a lock-free
 * compare-and-swap loop. SetMapTypeId makes sure the core is initialized before it stores and
 * dispatches the new type.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap.AutoComplete;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevation;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.Geocoding;
using Calvobex.GoogleMap.Geometry;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Languages;
using Calvobex.GoogleMap.Math;
using Calvobex.GoogleMap.Places;
using Microsoft.Web.WebView2.WinForms;

namespace Calvobex.GoogleMap
{
	public partial class Map : UserControl, IMapControl
	{
		public event EventHandler<MapMouseEventArgs> MapMouseDoubleClick
		{
			add
			{
				// Lock-free subscribe: combine onto a snapshot and publish it only if the field
				// still holds that snapshot; otherwise retry with the value another thread wrote,
				// so no concurrent subscription is lost.
				EventHandler<MapMouseEventArgs> current = mapMouseDoubleClickHandler2;
				EventHandler<MapMouseEventArgs> previous;
				do
				{
					previous = current;
					EventHandler<MapMouseEventArgs> combined = (EventHandler<MapMouseEventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref mapMouseDoubleClickHandler2, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler<MapMouseEventArgs> current = mapMouseDoubleClickHandler2;
				EventHandler<MapMouseEventArgs> previous;
				do
				{
					previous = current;
					// Delegate.Remove drops the last matching entry, so a handler added twice
					// needs two removals; removing one never added leaves the list as it was.
					EventHandler<MapMouseEventArgs> remaining = (EventHandler<MapMouseEventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref mapMouseDoubleClickHandler2, remaining, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		public event EventHandler MapNoInternet
		{
			add
			{
				// Uses the same compare-and-swap retry pattern as MapMouseDoubleClick, here
				// against ReadyHandler.
				EventHandler current = ReadyHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref ReadyHandler, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				EventHandler current = ReadyHandler;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref ReadyHandler, remaining, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		internal string HtmlContent
		{
			get => htmlContent;
			set => htmlContent = value;
		}

		internal WebView2 WebView => webView;

		internal bool IsBridgeReady
		{
			get => hasPendingRequest;
			private set => hasPendingRequest = value;
		}

		internal PageLoaderControl ScriptBridge => StatusPanel;

		public string CalvobexGoogleMapLicenseKey
		{
			// Write-only; the value goes to both browserSettings.DisplayTitle and licenseKey.
			set
			{
				browserSettings.DisplayTitle = value;
				licenseKey = value;
			}
		}

		public string GoogleApiKey
		{
			get
			{
				return apiKey;
			}
			// Both copies are written so the stored key and the browser settings always match.
			set
			{
				apiKey = value;
				browserSettings.ApiKey = value;
			}
		}

		public string ProxyIp
		{
			// Nothing is cached here; reads and writes go straight to ProxySettings.
			get
			{
				return ProxySettings.ProxyServer;
			}
			set
			{
				ProxySettings.ProxyServer = value;
			}
		}

		public uint ProxyPort
		{
			get
			{
				return ProxySettings.ProxyPort;
			}
			set
			{
				ProxySettings.ProxyPort = value;
			}
		}

		/// <summary>
		/// Private setters on this and the service properties below mean only Map itself can
		/// replace these instances.
		/// </summary>
		public FeatureLayerCollection FeatureLayerCollection
		{
			get => featureLayers;
			private set => featureLayers = value;
		}

		public KmlLayerCollection KmlLayerCollection
		{
			get => kmlLayers;
			private set => kmlLayers = value;
		}

		public MathService MathService
		{
			get => mathService;
			private set => mathService = value;
		}

		public GeocodingService GeocodingService
		{
			get => geocodingService;
			private set => geocodingService = value;
		}

		public DirectionsService DirectionsService
		{
			get => directionsService;
			private set => directionsService = value;
		}

		public ElevationService ElevationService
		{
			get => elevationService;
			private set => elevationService = value;
		}

		public GeometryService GeometryService
		{
			get => geometryService;
			private set => geometryService = value;
		}

		public PlacesService PlacesService
		{
			get => placesService;
			private set => placesService = value;
		}

		public AutoCompleteService AutoCompleteService
		{
			get => autoCompleteService;
			private set => autoCompleteService = value;
		}

		public DataLayerService DataLayerService
		{
			get => dataLayerService;
			private set => dataLayerService = value;
		}

		public bool IsMapInitialized
		{
			get => isMapInitialized;
			internal set => isMapInitialized = value;
		}

		public int MapViewScale
		{
			get
			{
				return zoomLevel;
			}
			// Values outside 0 to 21 are silently ignored: setting 22 or -1 keeps the old zoom,
			// while setting 15 stores 15. Nothing is raised or sent to the page here.
			set
			{
				if (value > 21 || value < 0)
				{
					return;
				}
				if (zoomLevel != value)
				{
					zoomLevel = value;
				}
			}
		}

		public LanguageOption MapLanguage
		{
			get => languageOption;
			set => languageOption = value;
		}

		public void SetMapTypeId(MapTypeIdOption mapTypeId)
		{
			// Initialization is checked first, so the new type is only stored and dispatched to
			// boundsController once the core is ready.
			mapCore.EnsureInitialized();
			this.mapTypeId = mapTypeId;
			boundsController.Dispatch(this.mapTypeId);
		}

		[DebuggerStepThrough]
		[AsyncStateMachine(typeof(IntValueLoader))]
		public Task<int> GetMapZoomAsync()
		{
			// Runs IntValueLoader as an async state machine: state -1 means not yet started, owner
			// gives it access to this map, and Start runs it synchronously until its first await.
			// The returned task completes with the zoom value the loader produces.
			IntValueLoader loader = new IntValueLoader();
			loader.builder = AsyncTaskMethodBuilder<int>.Create();
			loader.owner = this;
			loader.state = -1;
			loader.builder.Start(ref loader);
			return loader.builder.Task;
		}
	}
}
