/*
 * A WinForms control that hosts a Google map and draws blast-vibration overlays on it. It places
 * the blast centre icon, circles of predicted peak particle velocity (PPV), nearby structures with
 * their predicted PPV, contour lines of allowed charge, the avoid-zone line for the current
 * charge, and clearance outlines around the boreholes; a search box adds a marker for a chosen
 * place. The constructor builds the map and wires its events, and Map_MapInitialized creates the
 * layers and calls UpdateData. After a 500 ms BackgroundWorker wait, UpdateData starts six async
 * drawing methods on the UI thread; these interleave at their awaits and share the terrain's
 * CenterOfBlast list and the Convert field. The hover handlers look up tooltip text by feature
 * index in lists that the drawing methods fill in the same order as they add the features.
 */
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.DisplaySettings.Styles;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using Calvobex.GoogleMap.Places;
using Calvobex.GoogleMap.Cultures;
using WinFormsGraphicsDevice.Controls;
using WinFormsGraphicsDevice.Class.Topograph;
using DevComponents.DotNetBar;
using System.ComponentModel;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Keeps the map control, the layer handles and the tooltip lists that the drawing methods and
    /// mouse handlers share. Terrain, configuration and checkbox states are read through
    /// Main.GetInstance() wherever they are needed, so each redraw reflects the application state
    /// at the moment it runs.
    /// </summary>
    public class Mapa : UserControl
    {
        #region Atributes Variables

        /// <summary>
        /// Vibration options panel, taken from Main in Map_MapInitialized and null until then. Most
        /// handlers read it inside try blocks, so an event that arrives before initialization ends
        /// in the empty catch and does nothing.
        /// </summary>
        public FragmentationAndVibration.Attenuation attenuation;

        private FloatingDropdownSearchControl searchControl; // Custom search data at the top left corner

        /// <summary>
        /// Reassigned by initializeComponentMap. Every event subscription made in the constructor,
        /// and every layer made in createLayersAsync, belongs to that second instance, which is the
        /// one docked and shown.
        /// </summary>
        private Map _map;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Layer ids. createLayersAsync uses indices 0 to 6 in this order, and
        /// calculateCenterOfBlast finds the icon layer again by index 0. The click and polyline
        /// hover handlers compare e.LayerId against these same strings written out in full, so
        /// renaming a layer means changing both places.
        /// </summary>
        private List<string> layersNames = new List<string>()
        {
            "Center of Blast",
            "PPV isolines",
            "structures",
            "structure lines",
            "charge limits",
            "avoid zone",
            "clearance",
        };

        /// <summary>
        /// Each layer handle stays null until createLayersAsync runs after map initialization.
        /// Several drawing methods test their layer for null and return early, which covers redraws
        /// requested before the map is ready.
        /// </summary>
        public IconLayer layerBlastPosition;
        public PolylineLayer layerPPVIsolines;
        public BubblePinLayer layerStructures;
        public PolylineLayer layerStructuresLines;
        public PolylineLayer layerChargeLimits;
        public PolylineLayer layerAvoidZone;
        public PolylineLayer layerClearanceZone;
        /// <summary>
        /// Holds the rays drawn by AddBlastIconToCollection. calculateCenterOfBlast empties it on
        /// every run.
        /// </summary>
        public PolylineLayer layerBlastPosition2;
        /// <summary>
        /// Filled by AddSharpBottomCircleMarker and AddColoredHomeIconToCollection, and emptied by
        /// calculateStructures on each redraw.
        /// </summary>
        public PolygonLayer polygonLayer;
        /// <summary>
        /// Holds the place-search marker. OnGetPlaceDetailsCompleted clears it before adding a new
        /// pin, so it keeps one marker at a time.
        /// </summary>
        public BubblePinLayer searchLayer;

        /// <summary>
        /// Public converter shared by several methods. calculateStructures, chargeLimits and
        /// avoidZone each replace it with a new instance, and calculateCenterOfBlast writes its X,
        /// Y, Latitude and Longitude into whichever instance is current.
        /// </summary>
        public ConvertBetweenUTMandLatLong Convert = new ConvertBetweenUTMandLatLong();

        #endregion

        #region variables
        /// <summary>
        /// Feature index of the hovered polyline in the layer under the cursor, or -1 when none.
        /// Only the three polyline mouse handlers write it.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// Entry i holds the hover text for feature i of the PPV isolines layer.
        /// calculatePPVIsolines replaces the list and appends one entry per circle in drawing
        /// order.
        /// </summary>
        private List<string> toolTipListString = new List<string>();
        /// <summary>
        /// Entry i matches feature i of the structure lines layer. It is rebuilt by
        /// calculateStructures, which adds one line and one entry per structure.
        /// </summary>
        private List<string> tooltipListStructureLines = new List<string>();
        /// <summary>
        /// Entry i matches feature i of the charge limits layer, with one entry per drawn segment.
        /// chargeLimits rebuilds it.
        /// </summary>
        private List<string> tooltipListChargeLimits = new List<string>();
        /// <summary>
        /// Entry i matches feature i of the avoid zone layer, with one entry per drawn segment.
        /// avoidZone rebuilds it.
        /// </summary>
        private List<string> tooltipListAvoidZone = new List<string>();
        /// <summary>
        /// Entry i matches feature i of the clearance layer. The entries cover the personnel,
        /// equipment, second-row personnel and second-row equipment segments in that order, as
        /// clearenceZone draws them.
        /// </summary>
        private List<string> tooltipListClearanceZone = new List<string>();
        /// <summary>
        /// Created on the first UpdateData call and reused after that. Its completion event starts
        /// the actual redraw.
        /// </summary>
        BackgroundWorker bgw;
        /// <summary>
        /// These two flags hold the arguments of the most recent UpdateData call. The pending run
        /// reads them only when the 500 ms wait ends, so a later call during the wait changes what
        /// that run does.
        /// </summary>
        bool updateCenter = true;
        bool updateZoom;
        #endregion

        #region Mouse Clicks
        /// <summary>
        /// Index in the structures layer of the pin last right-clicked, or -1 before any. Set by
        /// the two click handlers just before they open the structure context menu.
        /// </summary>
        public int StrutureSelected = -1;
        #endregion

        /// <summary>
        /// Returns the map that initializeComponentMap created and docked, which is the one that
        /// carries all layers and event subscriptions.
        /// </summary>
        public Map GetMap()
        {
            return _map;
        }
       
        /// <summary>
        /// Corners of the visible map, filled by SetMapCornersAsync and null until it has run once.
        /// </summary>
        public LatLng topLeftLatLng;
        public LatLng bottomRightLatLng;
        /// <summary>
        /// The same two corners projected by the private ToUTM. Each corner carries its own zone
        /// number.
        /// </summary>
        public UTMCoordinate topLeftLatLng2;
        public UTMCoordinate bottomRightLatLng2;
        /// <summary>
        /// Rebuilt by calculateStructures. It holds valid structures within 5000 m of the blast
        /// centre that fall in the project's UTM zone and hemisphere. PredictedPPV is written onto
        /// each entry.
        /// </summary>
        public List<Structure> allStructures = new List<Structure>();
        /// <summary>
        /// The construction order matters. The designer setup runs first, then the visible map
        /// replaces the designer's map, then the search box is placed above it, and last the
        /// handlers are attached to the final map instance.
        /// </summary>
        public Mapa()
        {
            
        // InitializeComponent assigns _map a Map that is never added to the controls.
        // initializeComponentMap replaces it on the next line, so the subscriptions below must
        // come after that call.
        InitializeComponent();
            initializeComponentMap();
            // The search box is added after the map so that BringToFront keeps it above the docked
            // map.
            initSearchComponents();
            // Registered events
            _map.MapInitialized += Map_MapInitialized;
            // Map_MapInitialized has to fire before the other handlers can do useful work, because
            // it creates the layers and assigns attenuation.
            _map.MapMouseClick += Map_MapMouseClick;
            _map.MapMouseMove += Map_MapMouseMove;
            _map.MapMouseDown += Map_MapMouseDown;
            _map.PolylineMouseOver += FeatureLayerCollection_PolylineMouseOver;
            _map.PolylineMouseMove += FeatureLayerCollection_PolylineMouseMove;
            _map.PolylineMouseOut += FeatureLayerCollection_PolylineMouseOut;
            // Clicks on the icon layer (blast centre) and clicks on bubble-pin layers (structures,
            // search) arrive through separate events. Both handlers apply the same rules.
            _map.IconMouseClick += FeatureLayerCollection_IconPinMouseClick;
            _map.BubblePinMouseClick += OnPinMouseClick;
        }
        /// <summary>
        /// Creates the visible map and docks it to fill the control. The size and location set here
        /// stop mattering once Fill layout applies.
        /// </summary>
        public void initializeComponentMap()
        {
            this._map = new Calvobex.GoogleMap.Map();
            this._map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._map.Cursor = System.Windows.Forms.Cursors.Arrow;
            this._map.Size = new System.Drawing.Size(100, 100);
            this.Controls.Add(this._map);
            this._map.Dock = System.Windows.Forms.DockStyle.Fill;
            this._map.Location = new System.Drawing.Point(0, 0);
            this._map.Name = "Map";
            this._map.TabIndex = 0;
        }
        // Panel of a search box in Map
        private void initSearchComponents()
        {
            // The key is handed to FloatingDropdownSearchControl for its suggestions. The place
            // details request that follows goes through _map.PlacesService instead.
            string apiKey = "YOUR_GOOGLE_API_KEY"; // Replace with your actual API key
            searchControl = new FloatingDropdownSearchControl(apiKey);
            // Pixel offset from the control's top-left corner. The box keeps this offset when the
            // control is resized, since its anchor is left at the default.
            searchControl.Left = 300;
            searchControl.Top = 10;
            searchControl.PlaceSelected += SearchControl_PlaceSelected;
            this.Controls.Add(searchControl);
            searchControl.BringToFront();
        }
        /// <summary>
        /// Asks only for the geometry and name of the chosen place, in US English. The result is
        /// handled in OnGetPlaceDetailsCompleted rather than at the await below.
        /// </summary>
        private async void SearchControl_PlaceSelected(object sender, PlaceSelectedEventArgs e)
        {
            // Request place details.
            var fields = new List<string> { "geometry", "name" };
            var placeDetailsRequest = new PlaceDetailsRequest(e.PlaceId, fields, null, ECultureType.English_UnitedStates);

            // Removing the handler before adding it keeps exactly one subscription. Without this,
            // every earlier search would leave another handler behind, and each completion would
            // run the pan and marker code several times.
            _map.GetPlaceDetailsCompleted -= OnGetPlaceDetailsCompleted;
            _map.GetPlaceDetailsCompleted += OnGetPlaceDetailsCompleted;
            await _map.PlacesService.BeginGetPlaceDetailsAsync(placeDetailsRequest);
        }

        /// <summary>
        /// Handles the place details reply. A reply with status Ok and a result moves the view and
        /// places the marker; a result with no location does nothing.
        /// </summary>
        private async void OnGetPlaceDetailsCompleted(object sender, GetPlaceDetailsCompletedEventArgs e)
        {
            if (e.Status == EPlacesServiceStatus.Ok && e.Result != null)
            {
                var location = e.Result.Geometry?.Location;
                // The view pans to the place and zooms to level 14, then searchLayer is emptied
                // and one pin labelled with the place name is added. The pin carries two style
                // sets, dark text on one fill and white text on another.
                if (location != null)
                {
                    // Center the map on the selected location.
                    await _map.PanToAsync(location);
                    // Set a zoom level.
                    await _map.SetMapZoomAsync(14);

                    //2023-11-06 Remove the last search marker before adding a new one
                    await searchLayer.Collection.RemoveAllAsync();

                    // Add a marker for the selected place.
                    await searchLayer.Collection.AddAsync(
                        new BubblePin(location.Lat, location.Lng, e.Result.Name, ""),
                        EFeatureDisplayMode.Normal,
                        new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = new CalvobexColor(255, 99, 71)
                        },
                        new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.White,
                            FillColor = new CalvobexColor(255, 140, 0)
                    });
                }
            }
            else
            {
                // Also reached when the status is Ok but Result is null, in which case the message
                // still shows Ok.
                MessageBox.Show("Place details not found: " + e.Status.ToString());
            }

        }

        /// <summary>
        /// Reads the current view bounds and stores the top-left and bottom-right corners both as
        /// latitude/longitude and as UTM.
        /// </summary>
        public async Task SetMapCornersAsync()
        {
            var mapBounds = await GetMap().GetBoundsAsync(); // Get current visible map bounds

            // Extract SW (bottom-left) and NE (top-right) corners
            LatLng sw = mapBounds.GetSouthWest();
            LatLng ne = mapBounds.GetNorthEast();

            // Calculate the top-left and bottom-right corners
            topLeftLatLng = new LatLng(ne.Lat, sw.Lng);       // NE is top-right, we use its latitude and SW's longitude
            // Example: with SW (40.0, -4.0) and NE (40.5, -3.5), top-left is (40.5, -4.0) and
            // bottom-right is (40.0, -3.5).
            bottomRightLatLng = new LatLng(sw.Lat, ne.Lng);  // SW is bottom-left, we use its latitude and NE's longitude

            //2023-10-23: To avoid exceptions, when initializing the map, we can initialize here topLeftLatLng and bottomRightLatLng, and be able to call them in other methods

            topLeftLatLng2 = ToUTM(topLeftLatLng.Lat, topLeftLatLng.Lng);
            // Each corner picks its own zone. A view that crosses a 6° zone boundary therefore
            // yields corners in different zones, whose eastings cannot be subtracted from each
            // other.
            bottomRightLatLng2 = ToUTM(bottomRightLatLng.Lat, bottomRightLatLng.Lng);
        }

        //2023-11-14 Converting Lat Long to X and Y (m)
        private UTMCoordinate ToUTM(double latitude, double longitude)
        {
            // WGS84 semi-major axis in metres and flattening. The eccentricity squared is 2f − f²,
            // and e is its square root.
            double sm_a = 6378137.0;
            double sm_f = 1.0 / 298.257223563;
            double sm_EccSquared = 2 * sm_f - sm_f * sm_f;
            double e = Math.Sqrt(sm_EccSquared);
            // Six-degree zones numbered from 180° W. Example: longitude -3.7 gives floor(176.3 /
            // 6) + 1 = 30.
            int zone = (int)Math.Floor((longitude + 180.0) / 6) + 1;
            char northernHemisphere = (latitude >= 0) ? 'N' : 'S';

            // Central meridian of the zone in radians. For zone 30 it is 29·6 − 180 + 3 = −3°.
            double LongOrigin = ((zone - 1) * 6 - 180 + 3) * Math.PI / 180.0;
            double lat = latitude * Math.PI / 180.0;
            double lon = longitude * Math.PI / 180.0;

            // N is the radius of curvature in the prime vertical, T is tan²(lat), C is a
            // second-eccentricity term scaled by cos²(lat), and A is the longitude offset from the
            // central meridian scaled by cos(lat).
            double N = sm_a / Math.Sqrt(1 - Math.Pow(e * Math.Sin(lat), 2));
            double T = Math.Pow(Math.Tan(lat), 2);
            double C = (Math.Pow(e, 2) / (1 - Math.Pow(e, 2))) * Math.Pow(Math.Cos(lat), 2);
            double A = Math.Cos(lat) * (lon - LongOrigin);

            // M is the meridian arc length from the equator to the latitude, given as a series in
            // powers of e.
            double M = sm_a * ((1 - Math.Pow(e, 2) / 4 - 3 * Math.Pow(e, 4) / 64 - 5 * Math.Pow(e, 6) / 256) * lat -
                       (3 * Math.Pow(e, 2) / 8 + 3 * Math.Pow(e, 4) / 32 + 45 * Math.Pow(e, 6) / 1024) * Math.Sin(2 * lat) +
                       (15 * Math.Pow(e, 4) / 256 + 45 * Math.Pow(e, 6) / 1024) * Math.Sin(4 * lat) -
                       (35 * Math.Pow(e, 6) / 3072) * Math.Sin(6 * lat));

            // Scale factor 0.9996 and a false easting of 500000 m keep eastings positive. A point
            // on the central meridian has A = 0 and gets an easting of exactly 500000.
            double easting = (0.9996 * N * (A + (1 - T + C) * Math.Pow(A, 3) / 6 +
                              (5 - 18 * T + T * T + 72 * C - 58 * Math.Pow(e, 2)) * Math.Pow(A, 5) / 120) + 500000.0);

            // On the equator M, tan(lat) and A·tan(lat) are all zero, so the northing is 0 before
            // the hemisphere offset.
            double northing = (0.9996 * (M + N * Math.Tan(lat) * (Math.Pow(A, 2) / 2 + (5 - T + 9 * C + 4 * C * C) * Math.Pow(A, 4) / 24 +
                               (61 - 58 * T + T * T + 600 * C - 330 * Math.Pow(e, 2)) * Math.Pow(A, 6) / 720)));

            // A 10,000,000 m false northing in the south, so a latitude just below 0 gives a
            // northing just under 10,000,000.
            if (latitude < 0)
                northing += 10000000; // offset for the southern hemisphere

            return new UTMCoordinate
            {
                Easting = easting,
                Northing = northing,
                Zone = zone,
                Hemisphere = northernHemisphere
            };
        }

        /// <summary>
        /// Plain result holder for ToUTM. Hemisphere is 'N' for latitude ≥ 0, otherwise 'S'.
        /// </summary>
        public class UTMCoordinate
        {
            public double Easting { get; set; }
            public double Northing { get; set; }
            public int Zone { get; set; }
            public char Hemisphere { get; set; }
        }

        #region Events PolyLine

        /// <summary>
        /// Bubble-pin clicks. A right click on a structures pin opens the structure context menu,
        /// but only while structures are neither being edited nor added.
        /// </summary>
        private void OnPinMouseClick(object sender, FeatureMouseClickEventArgs e)
        {
            try
            {
                if (e.LayerId.ToString() == "Center of Blast")
                {
                    if (Main.GetInstance().addStructure() == false)
                    {
                    }
                }
                else if (e.LayerId.ToString() == "structures" && !attenuation.isEditingStructures && !Main.GetInstance().addStructure() && e.Button == EMouseButtonType.Right)
                {
                    // The pixel position relative to the map is stored on attenuation and also
                    // used, converted to screen coordinates, as the place where the menu opens.
                    attenuation.myClickPosition = new Point((int)e.Position.X, (int)e.Position.Y);
                    // The pin's index within the structures layer.
                    StrutureSelected = e.FeatureIndex;
                    attenuation.contextMenuStripStructure.Show(_map.PointToScreen(attenuation.myClickPosition));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Icon-layer clicks, checked with the same conditions as OnPinMouseClick.
        /// </summary>
        private void FeatureLayerCollection_IconPinMouseClick(object sender, FeatureMouseClickEventArgs e)
        {
            try
            {
                if (e.LayerId.ToString() == "Center of Blast")
                {
                    if (Main.GetInstance().addStructure() == false)
                    {
                    }
                }
                else if (e.LayerId.ToString() == "structures" && !attenuation.isEditingStructures && !Main.GetInstance().addStructure() && e.Button == EMouseButtonType.Right)
                {
                    // Same storing of the click position and index as in OnPinMouseClick, before
                    // the structure menu is shown.
                    attenuation.myClickPosition = new Point((int)e.Position.X, (int)e.Position.Y);
                    StrutureSelected = e.FeatureIndex;
                    attenuation.contextMenuStripStructure.Show(_map.PointToScreen(attenuation.myClickPosition));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// In add-structure or edit mode, the pressed point goes to a single addStructureToMap
        /// form. An open form gets the new position; otherwise a new form is created. Outside those
        /// modes the event arguments are kept on attenuation.positionToUpdateBlast.
        /// </summary>
        private void Map_MapMouseDown(object sender, MapMouseEventArgs e)
        {
            try
            {
                if (Main.GetInstance().addStructure() || attenuation.isEditingStructures)
                {
                    // isOpen stays true when the scan finds no addStructureToMap among the open
                    // forms, and in that case a new form is created below.
                    bool isOpen = true;
                    addStructureToMap temp = null;
                    // Scans Application.OpenForms and stops at the first form of that exact type.
                    for (int i = 0; i < Application.OpenForms.Count; i++)
                    {
                        if (Application.OpenForms[i].GetType() == typeof(addStructureToMap))
                        {
                            temp = (addStructureToMap)Application.OpenForms[i];
                            isOpen = false;
                            break;
                        }
                    }
                    // The converter is given attenuation's Zone and hemi before ToUTM. Its X and Y
                    // are then passed on as the click's projected coordinates.
                    ConvertBetweenUTMandLatLong con = new ConvertBetweenUTMandLatLong();
                    con.Hemi = attenuation.hemi;
                    con.Zone = attenuation.Zone;
                    con.ToUTM(e.Location.Lat, e.Location.Lng);
                    if (isOpen)
                    {

                        // The four values are always ordered X, Y, Latitude, Longitude, both for a
                        // new form and for updatePosition.
                        addStructureToMap AddStruct = new addStructureToMap(Main.GetInstance(), attenuation, new List<double> { con.X, con.Y, con.Latitude, con.Longitude });
                        // TopMost, and owned by this control through Show(this), so the form stays
                        // above the map while further clicks update it.
                        AddStruct.TopMost = true;
                        AddStruct.Show(this);
                    }
                    else
                    {
                        temp.updatePosition(new List<double> { con.X, con.Y, con.Latitude, con.Longitude });
                    }
                }
                else
                {
                    // In neither mode the raw event arguments are kept for later use by the
                    // blast-moving logic on attenuation.
                    attenuation.positionToUpdateBlast = e;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// On every cursor move the position is projected, the blast centre follows the cursor if
        /// it is being dragged, and the position label plus the distance and predicted-PPV readout
        /// are refreshed.
        /// </summary>
        private void Map_MapMouseMove(object sender, MapMouseEventArgs e)
        {
            try
            {
                ConvertBetweenUTMandLatLong convert = new ConvertBetweenUTMandLatLong();
                convert.Hemi = attenuation.hemi;
                convert.Zone = attenuation.Zone;
                convert.Latitude = e.Location.Lat;
                convert.Longitude = e.Location.Lng;
                convert.ToUTM(convert.Latitude, convert.Longitude);
                // While selectedMarker is set, the blast centre follows the cursor. Missing
                // entries are added first so all four of CenterOfBlast can be set.
                if (attenuation.selectedMarker)
                {
                    while (Main.GetInstance().getTerrain().CenterOfBlast.Count < 4)
                    {
                        Main.GetInstance().getTerrain().CenterOfBlast.Add(0);
                    }
                    // Same layout as calculateCenterOfBlast writes: [0] X, [1] Y, [2] latitude,
                    // [3] longitude.
                    Main.GetInstance().getTerrain().CenterOfBlast[2] = e.Location.Lat;
                    Main.GetInstance().getTerrain().CenterOfBlast[3] = e.Location.Lng;
                    Main.GetInstance().getTerrain().CenterOfBlast[0] = convert.X;
                    Main.GetInstance().getTerrain().CenterOfBlast[1] = convert.Y;
                    attenuation.labelCenter.Text = "X: " + Math.Round(Main.GetInstance().getTerrain().CenterOfBlast[0],3) + "\nY: " + Math.Round(Main.GetInstance().getTerrain().CenterOfBlast[1],3);
                    // The options panel is moved 10 px to the right of the cursor so it follows
                    // the drag.
                    attenuation.Location = new Point((int)e.Position.X + 10, (int)e.Position.Y);
                }
                // Passed as floats, which keep about seven significant digits. A coordinate near
                // 4,500,000 m is therefore carried to roughly half a metre.
                Main.GetInstance().setLabelPosition(new Microsoft.Xna.Framework.Vector2((float)convert.X, (float)convert.Y));
                if (Main.GetInstance().getTerrain().CenterOfBlast.Count > 0)
                {
                    // Straight-line distance in projected metres from the cursor to
                    // CenterOfBlast[0], [1]. The predicted value follows PPV = K · mic^Alpha ·
                    // d^Beta using the myPpvMouseMove law. Example: K = 1000, Alpha = 0.5, Beta =
                    // -1.5, mic = 100 and d = 100 give 1000 · 10 · 0.001 = 10 mm/s.
                    var Distance = Math.Sqrt(Math.Pow(convert.X - Main.GetInstance().getTerrain().CenterOfBlast[0], 2) + Math.Pow(convert.Y - Main.GetInstance().getTerrain().CenterOfBlast[1], 2));
                    var microValue = (attenuation.myPpvMouseMove.K * Math.Pow(attenuation.ppv.mic, attenuation.myPpvMouseMove.Alpha) * Math.Pow(Distance, attenuation.myPpvMouseMove.Beta)); ;
                    // Formats the readout. The example above shows as "Info: 100.0m 10.00mm/s ".
                    Main.GetInstance().getLabelInfo().Text = "Info: " + string.Format("{0:0.0}", Distance) + "m " + string.Format("{0:0.00}", microValue) + "mm/s ";
                    // The map tooltip is switched off while the readout shows live values.
                    attenuation.toolTipMap.Active = false;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Left or right clicks first close an open structure menu. If the move-blast menu was
        /// open, the click only closes it; otherwise a right click outside add/edit mode opens that
        /// menu at the cursor.
        /// </summary>
        private void Map_MapMouseClick(object sender, MapMouseClickEventArgs e)
        {
            try
            {
                if (attenuation.contextMenuStripStructure.Visible)
                {
                    attenuation.contextMenuStripStructure.Close();
                }
                if (attenuation.contextMenuStripMoveBlast.Visible)
                {
                    attenuation.contextMenuStripMoveBlast.Close();
                }
                else if (!Main.GetInstance().addStructure() && !attenuation.isEditingStructures && e.Button == EMouseButtonType.Right)
                {
                    // Map-relative pixel position, turned into screen coordinates for the menu.
                    var testPoint = e.Position;
                    attenuation.contextMenuStripMoveBlast.Show(_map.PointToScreen(new Point((int)testPoint.X, (int)testPoint.Y)));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// The order matters here. Layers must exist before anything is drawn, and attenuation must
        /// be set before UpdateData because every drawing method reads its zone, hemisphere and PPV
        /// data. UpdateData(true, true) both centres and zooms. A failure at any step leaves the
        /// later steps undone without a message.
        /// </summary>
        private async void Map_MapInitialized(object sender, MapInitializedEventArgs e)
        {
            try
            {
                await createLayersAsync();

                await _map.SetMapTypeIdAsync(EMapTypeId.Roadmap);

                attenuation = Main.GetInstance().MyVibrationOptions;

                UpdateData(true, true);

                attenuation.panelOff();
            }
            catch (Exception)
            {                
            }
        }

        // -------------------------------------------/// NEW EVENTS

        private async void FeatureLayerCollection_PolylineMouseOut(object sender, FeatureMouseEventArgs e)
        {
            // Only the five polyline layers that carry tooltips react to leaving a line. The
            // feature returns to Normal mode, selectedIndex is cleared and the tooltip label is
            // hidden.
            if (e.LayerId == "PPV isolines" || e.LayerId == "structure lines" || e.LayerId == "charge limits" || e.LayerId == "avoid zone" || e.LayerId == "clearance")
            {
                await _map.FeatureLayerCollection.GetPolylineLayer(e.LayerId).Collection.SetDisplayModeAsync(e.FeatureIndex, EFeatureDisplayMode.Normal);
                selectedIndex = -1;

                attenuation.labelToolTip.SendToBack();
                attenuation.labelToolTip.Visible = false;
            }
        }

        /// <summary>
        /// Sets the label text from the layer's tooltip list, then highlights the feature and moves
        /// the label 20 px to the right of the cursor. This repeats on every mouse move over a
        /// line.
        /// </summary>
        private async void FeatureLayerCollection_PolylineMouseMove(object sender, FeatureMouseEventArgs e)
        {
            switch (e.LayerId)
            {
                case "PPV isolines":
                    // The hovered feature's index selects the tooltip. An index outside the
                    // current list gives an empty text.
                    attenuation.labelToolTip.Text = TooltipAt(toolTipListString, e.FeatureIndex);
                    break;
                case "structure lines":
                    attenuation.labelToolTip.Text = TooltipAt(tooltipListStructureLines, e.FeatureIndex);
                    break;
                case "charge limits":
                    attenuation.labelToolTip.Text = TooltipAt(tooltipListChargeLimits, e.FeatureIndex);
                    break;
                case "avoid zone":
                    attenuation.labelToolTip.Text = TooltipAt(tooltipListAvoidZone, e.FeatureIndex);
                    break;
                case "clearance":
                    attenuation.labelToolTip.Text = TooltipAt(tooltipListClearanceZone, e.FeatureIndex);
                    break;
            }

            if (e.LayerId == "PPV isolines" || e.LayerId == "structure lines" || e.LayerId == "charge limits" || e.LayerId == "avoid zone" || e.LayerId == "clearance")
            {
                await _map.FeatureLayerCollection.GetPolylineLayer(e.LayerId).Collection.SetDisplayModeAsync(e.FeatureIndex, EFeatureDisplayMode.Highlight);
                selectedIndex = e.FeatureIndex;

                attenuation.labelToolTip.Visible = true;
                attenuation.labelToolTip.BringToFront();
                attenuation.labelToolTip.Location = new Point((int)e.Position.X + 20, (int)e.Position.Y);
            }
            
        }

        /// <summary>
        /// Bounds-checked lookup. With a three-entry list, index 3 or -1 gives an empty string.
        /// </summary>
        private static string TooltipAt(List<string> list, int index)
        {
            return index >= 0 && index < list.Count ? list[index] : string.Empty;
        }

        /// <summary>
        /// Highlights the line on entry. The tooltip label appears with the first mouse move, not
        /// here.
        /// </summary>
        private async void FeatureLayerCollection_PolylineMouseOver(object sender, FeatureMouseEventArgs e)
        {
            if (e.LayerId == "PPV isolines" || e.LayerId == "structure lines" || e.LayerId == "charge limits" || e.LayerId == "avoid zone" || e.LayerId == "clearance")
            {
                await _map.FeatureLayerCollection.GetPolylineLayer(e.LayerId).Collection.SetDisplayModeAsync(e.FeatureIndex, EFeatureDisplayMode.Highlight);
                selectedIndex = e.FeatureIndex;
            }
        }

        /// <summary>
        /// Adds the layers in a fixed order, with z-index rising from 1 to 10 so that later layers
        /// draw above earlier ones and the search marker sits on top. Polyline and polygon layers
        /// are made neither draggable nor editable. The icon and bubble-pin layers are only made
        /// non-draggable.
        /// </summary>
        private async System.Threading.Tasks.Task createLayersAsync()
        {
            // The blast centre icon lives here, looked up again by name through layersNames[0] in
            // calculateCenterOfBlast.
            layerBlastPosition = await _map.FeatureLayerCollection.AddIconLayerAsync(layersNames[0]); // Center of blasting
            await layerBlastPosition.SetZIndexAsync(1);
            await layerBlastPosition.SetDraggableAsync(false);

            layerPPVIsolines = await _map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[1]); // isolines
            await layerPPVIsolines.SetZIndexAsync(2);
            await layerPPVIsolines.SetDraggableAsync(false);
            await layerPPVIsolines.SetEditableAsync(false);

            layerStructures = await _map.FeatureLayerCollection.AddBubblePinLayerAsync(layersNames[2]); // structures
            await layerStructures.SetZIndexAsync(3);
            await layerStructures.SetDraggableAsync(false);

            layerStructuresLines = await _map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[3]); // structure lines
            await layerStructuresLines.SetZIndexAsync(4);
            await layerStructuresLines.SetDraggableAsync(false);
            await layerStructuresLines.SetEditableAsync(false);

            layerChargeLimits = await _map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[4]);
            await layerChargeLimits.SetZIndexAsync(5);
            await layerChargeLimits.SetDraggableAsync(false);
            await layerChargeLimits.SetEditableAsync(false);

            layerAvoidZone = await _map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[5]);
            await layerAvoidZone.SetZIndexAsync(6);
            await layerAvoidZone.SetDraggableAsync(false);
            await layerAvoidZone.SetEditableAsync(false);

            layerClearanceZone = await _map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[6]);
            await layerClearanceZone.SetZIndexAsync(7);
            await layerClearanceZone.SetDraggableAsync(false);
            await layerClearanceZone.SetEditableAsync(false);

            // Filled shapes from the marker and home-icon helpers. They sit above all zone lines.
            polygonLayer = await _map.FeatureLayerCollection.AddPolygonLayerAsync("polygonLayer");
            await polygonLayer.SetZIndexAsync(8);
            await polygonLayer.SetDraggableAsync(false);
            await polygonLayer.SetEditableAsync(false);

            layerBlastPosition2 = await _map.FeatureLayerCollection.AddPolylineLayerAsync("layerBlastPosition2"); // Center of blasting
            await layerBlastPosition2.SetZIndexAsync(9);
            await layerBlastPosition2.SetDraggableAsync(false);
            await layerBlastPosition2.SetEditableAsync(false);

            //Search marker can be added always to the top
            searchLayer = await _map.FeatureLayerCollection.AddBubblePinLayerAsync("searchLayer");
            await searchLayer.SetZIndexAsync(10);
            await searchLayer.SetDraggableAsync(false);
        }

        /// <summary>
        /// Starts a delayed redraw. While a run is pending, a further call only replaces the flags.
        /// Example: UpdateData(true, false) followed within 500 ms by UpdateData(false, true) gives
        /// one redraw that zooms but does not centre.
        /// </summary>
        public void UpdateData(bool updateCenter = true, bool updateZoom = false)
        {
            this.updateCenter = updateCenter;
            this.updateZoom = updateZoom;
            if (bgw == null)
            {
                bgw = new BackgroundWorker();
                bgw.DoWork += Bgw_DoWork;
                bgw.RunWorkerCompleted += Bgw_RunWorkerCompleted;
            }
            if (!bgw.IsBusy)
            {
                // The map tab stays disabled until UpdateDataAfterTime has started all six drawing
                // methods.
                Main.GetInstance().getTabMap().Enabled = false;
                bgw.RunWorkerAsync();
            }
        }


        /// <summary>
        /// BackgroundWorker raises this event through the context that was current when
        /// RunWorkerAsync was called. When UpdateData runs on the UI thread, the map calls below
        /// therefore run there too.
        /// </summary>
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdateDataAfterTime();
        }

        /// <summary>
        /// Only waits 500 ms on a pool thread. Nothing is computed here.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// All six methods are async void. Each runs until its first unfinished await and then
        /// returns, so the next one starts while earlier ones are still drawing, and they finish in
        /// any order. Several of them rebuild CenterOfBlast: this first one writes four entries,
        /// while calculateStructures, chargeLimits and avoidZone write two.
        /// </summary>
        private void UpdateDataAfterTime()
        {
            calculateCenterOfBlast(updateZoom, updateCenter);
            calculatePPVIsolines();
            calculateStructures();
            chargeLimits();
            avoidZone();
            clearenceZone();
            Main.GetInstance().getTabMap().Enabled = true;
        }

        /// <summary>
        /// Computes the blast centre, stores it as [X, Y, lat, lng] in the terrain, optionally
        /// zooms and centres the map on it, and places or moves the centre icon.
        /// </summary>
        public async void calculateCenterOfBlast(bool setZoom = true, bool setCenter = true)
        {
            try
            {
                // Returns before initialization, so a later call is needed to draw anything.
                if (!_map.IsMapInitialized)
                {
                    return;
                }
                // Histogram.getMic supplies the holes for the current time window. Those holes
                // take priority over the terrain boreholes and the triangulation vertices.
                var data = Histogram.getMic(Main.GetInstance(), Main.GetInstance().MyVibrationOptions.timeWindow);
                //get center of blast
                Microsoft.Xna.Framework.Vector3 pos;
                pos = new Microsoft.Xna.Framework.Vector3();
                if (data.boreholes.Count > 0) // Ghost Holes
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(data.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.GetInstance().getTerrain().BoreholesList.Count > 0) // BoreHoles
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else // If there are no bore holes or ghostholes on the map
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                    Main.GetInstance().getTerrain().CenterOfBlast = new List<double>();
                    Main.GetInstance().getTerrain().CenterOfBlast.Add(pos.X + Main.GetInstance().getConfiguration().getInitialCoordinatesWithCorrection()[0]);
                    Main.GetInstance().getTerrain().CenterOfBlast.Add(pos.Y + Main.GetInstance().getConfiguration().getInitialCoordinatesWithCorrection()[1]);
                }
                // The centre is rebuilt from pos shifted by the initial coordinates and the X/Y
                // corrections, which places it in the project's projected coordinates.
                Main.GetInstance().getTerrain().CenterOfBlast = new List<double>();
                Convert.X = pos.X + Main.GetInstance().getConfiguration().getInitialCoordinates()[0] + Main.GetInstance().getConfiguration().CorrectionX;
                Convert.Y = pos.Y + Main.GetInstance().getConfiguration().getInitialCoordinates()[1] + Main.GetInstance().getConfiguration().CorrectionY;
                // Converted with attenuation's zone and hemisphere, so the map position depends on
                // those options being set.
                Convert.ToLatLon(Convert.X, Convert.Y, attenuation.Zone, attenuation.hemi);
                // An out-of-range result is replaced by 0°, 0°, and Convert.ToUTM() recomputes X
                // and Y from it. The four stored entries then stay consistent, and the map centres
                // on 0°, 0°.
                if (Convert.Latitude < -90 || Convert.Latitude > 90 || Convert.Longitude < -180 || Convert.Longitude > 180)
                {
                    Convert.Latitude = 0;
                    Convert.Longitude = 0;
                    Convert.ToUTM();
                }
                Main.GetInstance().getTerrain().CenterOfBlast.Add(Convert.X);
                Main.GetInstance().getTerrain().CenterOfBlast.Add(Convert.Y);
                Main.GetInstance().getTerrain().CenterOfBlast.Add(Convert.Latitude);
                Main.GetInstance().getTerrain().CenterOfBlast.Add(Convert.Longitude);
                // The other drawing methods may replace CenterOfBlast while this one awaits, so
                // this list is read below.
                List<double> center = Main.GetInstance().getTerrain().CenterOfBlast;
                // Coordinates below 100000 in X or Y get zoom 2, otherwise zoom 16. Both branches
                // centre on center[2], center[3] when setCenter is true. Example: a local X of 350
                // with no initial offset selects zoom 2.
                if (center[0] < 100000 || center[1] < 100000)
                {
                    if (setZoom)
                    {
                        await _map.SetMapZoomAsync(2);
                    }
                    if (setCenter)
                    {
                        LatLng pt = new LatLng(center[2], center[3]);
                        await _map.SetMapCenterAsync(pt.Lat, pt.Lng);
                    }
                }
                else
                {
                    if (setZoom)
                    {
                        await _map.SetMapZoomAsync(16);
                    }
                    if (setCenter)
                    {
                        LatLng pt = new LatLng(center[2], center[3]);
                        await _map.SetMapCenterAsync(pt.Lat, pt.Lng);
                    }
                }

                // Clears the ray layer. The first run adds the icon, using the mic-charge label
                // text for both of its text fields; later runs move feature 0 and update its
                // description.
                await layerBlastPosition2.Collection.RemoveAllAsync();
                if (_map.FeatureLayerCollection.GetIconLayer(layersNames[0]).Collection.Count == 0)
                {
                    await layerBlastPosition.Collection.AddAsync(new Calvobex.GoogleMap.Features.Markers.Icon(center[2], center[3],
    Main.GetInstance().getLabelMicCharge().Text, Main.GetInstance().getLabelMicCharge().Text), EFeatureDisplayMode.Normal, new IconDisplaySettings() { FillColor = new CalvobexColor(178, 58, 0) }, new IconDisplaySettings() { FillColor = new CalvobexColor(178, 58, 0) });

                }
                else
                {
                    await layerBlastPosition.Collection.SetLocationAsync(0, center[2], center[3]);
                    await layerBlastPosition.Collection.SetDescriptionAsync(0, Main.GetInstance().getLabelMicCharge().Text);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Draws concentric circles around the blast centre, one per StepIsolines, each coloured by
        /// its predicted PPV. The circles continue outward until the PPV falls to the configured
        /// interval.
        /// </summary>
        public async void calculatePPVIsolines()
        {
            try
            {
                if (layerPPVIsolines == null)
                {
                    return;
                }
                toolTipListString = new List<string>();
                await layerPPVIsolines.Collection.RemoveAllAsync();
                List<PpvClass> attenuationLawsList;
                // Circles are drawn only when the PPV data has boreholes, the charge is positive
                // and the centre is not being dragged. Otherwise the layer stays empty after the
                // clear above.
                if (attenuation.ppv.boreholes.Count > 0 && attenuation.ppv.mic > 0 && !attenuation.selectedMarker)
                {
                    attenuationLawsList = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance());
                    // First throws when the selected law name is not in the database list. The
                    // catch then ends the method with no circles.
                    PpvClass myPpv = attenuationLawsList.First(x => x.Name == Main.GetInstance().getSelectedAttenuationLaw());
                    double actualStep = attenuation.StepIsolines; //FIRST CIRCLE
                    bool testExit = true;
                    int controlIsoline = 1;
                    // Reads the first two entries of whichever CenterOfBlast list is current when
                    // this code runs.
                    double xCenter = Main.GetInstance().getTerrain().CenterOfBlast[0];
                    double yCenter = Main.GetInstance().getTerrain().CenterOfBlast[1];
                    List<double> tempCoord = new List<double>();
                    ConvertBetweenUTMandLatLong tempConvert = new ConvertBetweenUTMandLatLong();
                    tempConvert.Zone = attenuation.Zone;
                    tempConvert.Hemi = attenuation.hemi;

                    while (testExit)
                    {
                        // Same attenuation law as the mouse readout, evaluated at radius
                        // actualStep. Example: K = 1000, mic = 100, Alpha = 0.5, Beta = -1.5 and a
                        // 50 m radius give 1000 · 10 · 50^-1.5 ≈ 28.3 mm/s.
                        double ppvCalculated = myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha) * Math.Pow(actualStep, myPpv.Beta);
                        // A circle is drawn while its PPV is above IntervalPPvIsolines or its
                        // radius is under 100 m. The loop ends at the first radius of at least 100
                        // m whose PPV has dropped to the interval or below.
                        if (ppvCalculated > Main.GetInstance().getConfiguration().IntervalPPvIsolines || actualStep < 100)
                        {
                            // Caps the output at 99 circles, which also bounds the loop when
                            // StepIsolines does not move the radius past 100 m.
                            if (controlIsoline < 100)
                            {
                                // Tooltip entries are added in the same order as the circles,
                                // keeping the index match that the hover handler relies on.
                                toolTipListString.Add("PPV = " + Math.Round(ppvCalculated, 3).ToString() + " mm/s" + "\nDistance = " + Math.Round(actualStep, 0).ToString() + " m");
                                Color color = attenuation.getColorPPV(ppvCalculated);
                                List<LatLng> pathPoints = new List<LatLng>();                                
                                // 37 points every 10° from 0° to 360°, with the last point
                                // repeating the first to close the ring. The circle is built in
                                // projected metres and then converted, so it is round on the UTM
                                // plane.
                                for (int i = 0; i <= 36; i++)
                                {
                                    double xTemp = xCenter + actualStep * Math.Cos(i * 10.0 / 180 * Math.PI);
                                    double yTemp = yCenter + actualStep * Math.Sin(i * 10.0 / 180 * Math.PI);
                                    tempConvert.ToLatLon(xTemp, yTemp, (int)tempConvert.Zone, tempConvert.Hemi);
                                    pathPoints.Add(new LatLng(tempConvert.Latitude, tempConvert.Longitude));
                                }
                                await layerPPVIsolines.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                                {
                                    StrokeColor = new CalvobexColor(color.R, color.G, color.B),
                                    StrokeOpacity = 1,
                                    StrokeWeight = 3,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
                                }, new PolylineDisplaySettings()
                                {
                                    StrokeColor = CalvobexColor.Pink,
                                    StrokeOpacity = 1,
                                    StrokeWeight = 3,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
                                });
                                controlIsoline++;
                            }
                            else
                            {
                                testExit = false;
                            }
                        }
                        else
                        {
                            testExit = false;
                        }
                        // The radius grows by StepIsolines each pass. With a step of 50 the radii
                        // are 50, 100, 150 and so on.
                        actualStep += attenuation.StepIsolines;
                        if (controlIsoline > 100)
                        {
                            testExit = false;
                        }
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Redraws the structures: one pin per nearby structure showing its PPV limit and predicted
        /// PPV, plus a dashed line from each structure to the blast centre.
        /// </summary>
        public async void calculateStructures()
        {
            try
            {
                if (layerStructures == null)
                {
                    return;
                }
                // Clearing polygonLayer here also removes any shapes drawn by the marker and
                // home-icon helpers on every redraw.
                await layerStructures.Collection.RemoveAllAsync();
                await layerStructuresLines.Collection.RemoveAllAsync();
                await polygonLayer.Collection.RemoveAllAsync();
                tooltipListStructureLines = new List<string>();

                // 2024-02-27: Center Of Bore Holes or Ghost Holes
                Convert = new ConvertBetweenUTMandLatLong();
                Convert.Hemi = attenuation.hemi;
                Convert.Zone = attenuation.Zone;

                List<PpvClass> attenuationLawsList = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance());
                //rever essa questão da definição da massa de explosivo na velocidade de pico de partícula
                Vector3 pos = new Vector3();

                #region start of the block to calculate position of the conctentiion in the bore holes
                // The centre source here is attenuation.ppv.boreholes first.
                // calculateCenterOfBlast starts from the Histogram holes instead, so the two can
                // give different centres.
                if (attenuation.ppv.boreholes.Count > 0)
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(attenuation.ppv.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.GetInstance().getTerrain().BoreholesList.Count > 0)
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }

                // calculateStructures, chargeLimits and avoidZone rebuild CenterOfBlast with only
                // X and Y. Indices 2 and 3 therefore exist only until one of them runs, so
                // calculateCenterOfBlast reads its own list after its awaits.
                Main.GetInstance().getTerrain().CenterOfBlast = new List<double>();
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.X + Main.GetInstance().getConfiguration().CorrectionX + Main.GetInstance().getConfiguration().getInitialCoordinates()[0]));
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.Y + Main.GetInstance().getConfiguration().CorrectionY + Main.GetInstance().getConfiguration().getInitialCoordinates()[1]));
                Convert.X = Main.GetInstance().getTerrain().CenterOfBlast[0];
                Convert.Y = Main.GetInstance().getTerrain().CenterOfBlast[1];
                // Convert's latitude and longitude are used below as the blast-side end of every
                // structure line.
                Convert.ToLatLon();
                #endregion end of the block of the code to calculte position of the concentration in the bore holes

                // Keeps valid structures whose X, Y (without Cx, Cy) lie within 5000 m of the
                // centre, compared in float.
                allStructures = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllStructures(Main.GetInstance()).Where(x => Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2((float)Convert.X, (float)Convert.Y)) < 5000 && x.Valid).ToList(); ;
                // Drops structures whose own latitude/longitude falls in a different UTM zone or
                // hemisphere from Convert. Walking backwards keeps RemoveAt from skipping entries.
                for (int i = allStructures.Count - 1; i >= 0; i--)
                {
                    ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                    conv.Latitude = allStructures[i].Latitude;
                    conv.Longitude = allStructures[i].Logitude;
                    conv.ToUTM();
                    if (Convert.Hemi != conv.Hemi || Convert.Zone != conv.Zone)
                    {
                        allStructures.RemoveAt(i);
                    }
                }
                for (int i = allStructures.Count - 1; i >= 0; i--)
                {
                    ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                    conv.Latitude = allStructures[i].Latitude;
                    conv.Longitude = allStructures[i].Logitude;
                    conv.ToUTM();
                    if (Convert.Hemi != conv.Hemi || Convert.Zone != conv.Zone)
                    {
                        allStructures.RemoveAt(i);
                    }
                }
                for (int i = allStructures.Count - 1; i >= 0; i--)
                {
                    ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                    conv.Latitude = allStructures[i].Latitude;
                    conv.Longitude = allStructures[i].Logitude;
                    conv.ToUTM();
                    if (Convert.Hemi != conv.Hemi || Convert.Zone != conv.Zone)
                    {
                        allStructures.RemoveAt(i);
                    }
                }
                
                // The plotted position is X + Cx, Y + Cy, converted with attenuation's zone
                // rounded to an integer.
                for (int i = 0; i < allStructures.Count; i++)
                {
                    ConvertBetweenUTMandLatLong convertStructure = new ConvertBetweenUTMandLatLong();
                    convertStructure.Hemi = attenuation.hemi;
                    convertStructure.Zone = attenuation.Zone;
                    convertStructure.X = allStructures[i].X + allStructures[i].Cx;
                    convertStructure.Y = allStructures[i].Y + allStructures[i].Cy;
                    convertStructure.ToLatLon(convertStructure.X, convertStructure.Y,(int)Math.Round(convertStructure.Zone,0),convertStructure.Hemi);
                    double predictedPPV = 0;
                    // 2023-10-22: PPV or Charge Analyzer calculates different values in comparison with the Mapa class - The predicted is the same but not the limit
                    
                    //Code to calculate close spots respecting with loss of distance or loss of mass on the map
                    try
                    {
                        // Distance to CenterOfBlast[0], [1] with the myPpvMouseMove law. A failure
                        // in this inner try leaves predictedPPV at 0, and the pin is still drawn.
                        double r = Math.Sqrt(Math.Pow(convertStructure.X - Main.GetInstance().getTerrain().CenterOfBlast[0], 2) + Math.Pow(convertStructure.Y - Main.GetInstance().getTerrain().CenterOfBlast[1], 2));
                        predictedPPV = (attenuation.myPpvMouseMove.K * Math.Pow(attenuation.ppv.mic, attenuation.myPpvMouseMove.Alpha) * Math.Pow(r, attenuation.myPpvMouseMove.Beta));
                    }
                    catch
                    {
                    }
                    // Written onto the shared Structure object, so other readers of allStructures
                    // see the new prediction.
                    allStructures[i].PredictedPPV = predictedPPV;
                    // Example text: "House\nLimit: 10 mm/s\nPredicted: 3.2 mm/s".
                    string text = allStructures[i].Name + "\nLimit: " + string.Format("{0:0}", allStructures[i].Ppv) + " mm/s" + "\nPredicted: " + string.Format("{0:0.0}", predictedPPV) + " mm/s";
                    // AddMapPin is not awaited, so pin i may not be in the collection yet when the
                    // next line runs.
                    AddMapPin(convertStructure.Latitude, convertStructure.Longitude, text, Color.FromArgb(allStructures[i].Color.A, allStructures[i].Color.R, allStructures[i].Color.G, allStructures[i].Color.B));
                    // The bounds check skips the visibility call when pin i has not arrived yet.
                    if (i >= 0 && i < layerStructures.Collection.Count)
                    {
                        await layerStructures.Collection.SetVisibleAsync(i, Main.GetInstance().structuresShow()); ;
                    }
                    List<LatLng> pathPoints = new List<LatLng>();
                    pathPoints.Add(new LatLng(convertStructure.Latitude, convertStructure.Longitude));
                    pathPoints.Add(new LatLng(Convert.Latitude, Convert.Longitude));
                    await layerStructuresLines.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                    {
                        StrokeColor = new CalvobexColor(allStructures[i].Color.R, allStructures[i].Color.G, allStructures[i].Color.B),
                        StrokeOpacity = 1,
                        StrokeWeight = 3,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)

                    }, new PolylineDisplaySettings()
                    {
                        StrokeColor = new CalvobexColor(allStructures[i].Color.R, allStructures[i].Color.G, allStructures[i].Color.B),
                        StrokeOpacity = 1,
                        StrokeWeight = 3,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
                    });
                    // Index i matches because exactly one line per structure is added, in the same
                    // order. Any other feature added to this layer between them would shift the
                    // indices.
                    await layerStructuresLines.Collection.SetVisibleAsync(i, Main.GetInstance().getCheckBoxShowDistanceBlastStructure());

                    // Plane distance from structure to centre, shown with a four-space prefix,
                    // e.g. "    412.5 m".
                    tooltipListStructureLines.Add("    " + string.Format("{0:0.0}", Vector2.Distance(new Vector2((float)convertStructure.X, (float)convertStructure.Y), new Vector2((float)Convert.X, (float)Convert.Y))) + " m");
                }
            }
            catch(Exception ex)
            {
                var msg = ex.Message;
            }
        }

        /// <summary>
        /// Draws a solid segment due north, length given in degrees of latitude, on the structure
        /// lines layer. A line added here between structure lines would shift the indices the hover
        /// handler uses for tooltipListStructureLines.
        /// </summary>
        private async void AddDebugLine(double startLat, double startLng, double length, CalvobexColor color, int strokeWeight)
        {
            double endLat = startLat + length;
            double endLng = startLng;
            List<LatLng> pathPoints = new List<LatLng>();
            pathPoints.Add(new LatLng(startLat, startLng));
            pathPoints.Add(new LatLng(endLat, endLng));
            PolylineDisplaySettings normal = new PolylineDisplaySettings()
            {
                StrokeColor = color,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight,
                Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
            };
            await layerStructuresLines.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, normal, normal);
        }

        /// <summary>
        /// Sizes are in degrees scaled by scale. Example: scale 1 gives a 0.00005° pin radius
        /// (about 5.6 m of latitude) and a 0.00002° inner circle.
        /// </summary>
        public async void AddSharpBottomCircleMarker(double lat, double lng, double scale, Calvobex.GoogleMap.CalvobexData.CalvobexColor outlineColor, Calvobex.GoogleMap.CalvobexData.CalvobexColor fillColor, Calvobex.GoogleMap.CalvobexData.CalvobexColor innerFillColor, int strokeWeight)
        {
            double pinRadius = 0.00005 * scale;  // Radius of the circular part of the pin
            double innerCircleRadius = 0.00002 * scale;  // Inner circle radius

            // Create the points for the outer pin shape
            List<LatLng> pinPath = new List<LatLng>();

            // Add points for the upper half circle of the pin
            int segments = 30; // More segments result in a smoother circle
            // 31 points from angle 0 (east) over north to π (west), with sin applied to latitude
            // and cos to longitude. The tip 1.5 radii south closes the outline back to the east
            // start. Equal degree offsets make the shape narrower east-west away from the equator.
            for (int i = 0; i <= segments; i++)
            {
                double angle = (Math.PI * i) / segments;
                double deltaLat = pinRadius * Math.Sin(angle);
                double deltaLng = pinRadius * Math.Cos(angle);
                pinPath.Add(new LatLng(lat + deltaLat, lng + deltaLng));
            }

            // Add the sharp bottom part of the pin
            pinPath.Add(new LatLng(lat - (1.5 * pinRadius), lng));

            // For the inner circle
            List<LatLng> innerCirclePath = CreateCirclePath(lat, lng, innerCircleRadius);

            // Create the PolygonDisplaySettings for both outer pin and inner circle
            var outerPinSettings = new PolygonDisplaySettings
            {
                FillColor = fillColor,
                StrokeColor = outlineColor,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight
            };

            // Add outer pin to map
            await polygonLayer.Collection.AddAsync(new Polygon(new List<Path> { new Path(pinPath) }), EFeatureDisplayMode.Normal, outerPinSettings, outerPinSettings);

            // Create PolygonDisplaySettings for the inner circle
            var innerCircleSettings = new PolygonDisplaySettings
            {
                FillColor = innerFillColor,
                StrokeColor = outlineColor,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight
            };

            // Add inner circle to map
            await polygonLayer.Collection.AddAsync(new Polygon(new List<Path> { new Path(innerCirclePath) }), EFeatureDisplayMode.Normal, innerCircleSettings, innerCircleSettings);
        }

        /// <summary>
        /// 37 points around a full turn, with the last point equal to the first.
        /// </summary>
        private List<LatLng> CreateCirclePath(double lat, double lng, double radius)
        {
            List<LatLng> circlePath = new List<LatLng>();
            int segments = 36; // Number of segments to approximate the circle
            for (int i = 0; i <= segments; i++)
            {
                double angle = (Math.PI * 2 * i) / segments;
                double deltaLat = radius * Math.Sin(angle);
                double deltaLng = radius * Math.Cos(angle);
                circlePath.Add(new LatLng(lat + deltaLat, lng + deltaLng));
            }
            return circlePath;
        }

        /// <summary>
        /// Draws a house as two filled polygons on polygonLayer, plus dashed outlines of the same
        /// paths on the structure lines layer. Example with scale 1: the base spans 0.0002° of
        /// longitude and 0.0001° of latitude, and the roof peak sits 0.00007° above the base top.
        /// The outlines add features to the structure lines layer, which affects that layer's
        /// tooltip indices.
        /// </summary>
        public async void AddColoredHomeIconToCollection(double lat, double lng, double scale, CalvobexColor outlineColor, CalvobexColor fillColor, int strokeWeight)
        {
            double degreeOffset = 0.0001 * scale;  // Adjust as needed
            double houseBaseSize = 0.00005 * scale;
            double roofSize = 0.00007 * scale;

            // Base of the house
            List<LatLng> houseBasePath = new List<LatLng>()
    {
        new LatLng(lat - houseBaseSize, lng - degreeOffset),
        new LatLng(lat - houseBaseSize, lng + degreeOffset),
        new LatLng(lat + houseBaseSize, lng + degreeOffset),
        new LatLng(lat + houseBaseSize, lng - degreeOffset),
        new LatLng(lat - houseBaseSize, lng - degreeOffset)
    };

            // Coordinates for the roof
            List<LatLng> houseRoofPath = new List<LatLng>()
    {
        new LatLng(lat + houseBaseSize, lng - degreeOffset),
        new LatLng(lat + houseBaseSize, lng + degreeOffset),
        new LatLng(lat + houseBaseSize + roofSize, lng)
    };

            // Create PolygonDisplaySettings for the house
            var polygonSettings = new PolygonDisplaySettings()
            {
                FillColor = fillColor,
                StrokeColor = outlineColor,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight
            };

            // Add the house base to the map with the polygon settings
            await polygonLayer.Collection.AddAsync(new Polygon(new List<Path> { new Path(houseBasePath) }), EFeatureDisplayMode.Normal, polygonSettings, polygonSettings);

            // Add the roof to the map
            await polygonLayer.Collection.AddAsync(new Polygon(new List<Path> { new Path(houseRoofPath) }), EFeatureDisplayMode.Normal, polygonSettings, polygonSettings);

            // Create PolylineDisplaySettings for the house
            var polylineSetting = new PolylineDisplaySettings()
            {
                StrokeColor = outlineColor,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight,
                Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash),
            };

            // Add the house base to the map with polyline settings
            await layerStructuresLines.Collection.AddAsync(new Polyline(new Path(houseBasePath)), EFeatureDisplayMode.Normal, polylineSetting, polylineSetting);

            // Add the roof to the map
            await layerStructuresLines.Collection.AddAsync(new Polyline(new Path(houseRoofPath)), EFeatureDisplayMode.Normal, polylineSetting, polylineSetting);
        }
        /// <summary>
        /// Draws 16 rays at 22.5° steps from the point on layerBlastPosition2. Example with scale
        /// 1: east and west rays are 0.00015°, north and south 0.00008°, and the rest 0.0001°.
        /// </summary>
        public async void AddBlastIconToCollection(double lat, double lng, double scale, CalvobexColor outlineColor, int strokeWeight)
        {
            double baseDegreeOffset = 0.0001 * scale;  // Adjust as needed for the base icon size
            int numRays = 16;
            double angleStep = 360.0 / numRays;  // The angular separation between each ray

            // Define the length of the rays in the four cardinal directions
            double horizontalRayLength = baseDegreeOffset * 1.5;  // Longer horizontal rays
            double verticalRayLength = baseDegreeOffset * 0.8;  // Shorter vertical rays

            // Define the length of the diagonal rays
            double diagonalRayLength = baseDegreeOffset * 1.0;  // Medium diagonal rays

            // Create PolylineDisplaySettings for the icon outline
            var polylineSetting = new PolylineDisplaySettings()
            {
                StrokeColor = outlineColor,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight,
                Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid),
            };

            // Draw each ray
            for (int i = 0; i < numRays; i++)
            {

                double angle = i* angleStep ;
                double radianAngle = angle * (Math.PI / 180.0);
                double rayLength = 0.0;

                // 22.5 is exact in binary, so i = 4, 8 and 12 give exactly 90, 180 and 270, and
                // the modulo test is exact.
                if (angle % 90 == 0)
                {
                    rayLength = angle == 0 || angle == 180 ? horizontalRayLength : verticalRayLength;  // Check if it's horizontal or vertical
                }
                else
                {
                    rayLength = diagonalRayLength;
                }
                

                // Calculate the end point of the ray


                double endLat = lat + (Math.Sin(radianAngle) * rayLength);
                // Latitude takes sin and longitude takes cos, so angle 0 points east and 90 points
                // north.
                double endLng = lng + (Math.Cos(radianAngle) * rayLength);

                List<LatLng> rayPath = new List<LatLng>()
{
    new LatLng(lat, lng),
    new LatLng(endLat, endLng)
};

                await layerBlastPosition2.Collection.AddAsync(new Polyline(new Path(rayPath)), EFeatureDisplayMode.Normal, polylineSetting, polylineSetting);
            }
        }
        /// <summary>
        /// Draws a house as one dashed polyline on the structure lines layer, sized in degrees like
        /// AddColoredHomeIconToCollection.
        /// </summary>
        public async void AddHomeIconToCollection(double lat, double lng, double scale, CalvobexColor color, int strokeWeight)
        {
            double degreeOffset = 0.0001 * scale;  // This should be adjusted based on the desired size and scale

            // Base of the house
            double houseBaseSize = 0.00005 * scale;  // This determines the size of the house's base
            double roofSize = 0.00007 * scale;  // This determines the size of the roof

            Polyline polyline = new Polyline(
                new Path(
                    new List<LatLng>
                    {
                // Base of the house (Square)
                new LatLng(lat - houseBaseSize, lng - degreeOffset),
                new LatLng(lat - houseBaseSize, lng + degreeOffset),
                new LatLng(lat + houseBaseSize, lng + degreeOffset),
                new LatLng(lat + houseBaseSize, lng - degreeOffset),
                new LatLng(lat - houseBaseSize, lng - degreeOffset),

                // Roof
                new LatLng(lat + houseBaseSize, lng + degreeOffset),
                new LatLng(lat + houseBaseSize + roofSize, lng),
                new LatLng(lat + houseBaseSize, lng - degreeOffset),
                new LatLng(lat + houseBaseSize, lng + degreeOffset)
                    }
                )
            );

            PolylineDisplaySettings normal = new PolylineDisplaySettings()
            {
                StrokeColor = color,
                StrokeOpacity = 1,
                StrokeWeight = strokeWeight,
                Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
            };

            await layerStructuresLines.Collection.AddAsync(polyline, EFeatureDisplayMode.Normal, normal, normal);
        }

        /// <summary>
        /// Adds a bubble pin to the structures layer. The fill keeps R, G and B, and the alpha of
        /// fillColor is dropped. It is async void, so callers cannot wait for the pin to exist.
        /// </summary>
        public async void AddMapPin(double latitude, double longitude, string text, Color fillColor)
        {

            await layerStructures.Collection.AddAsync(new Calvobex.GoogleMap.Features.Markers.BubblePin(latitude, longitude, text, ""), Calvobex.GoogleMap.DisplaySettings.EFeatureDisplayMode.Normal, new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings()
            { TextColor = Calvobex.GoogleMap.CalvobexData.CalvobexColor.Black,
                FillColor = new CalvobexColor(fillColor.R, fillColor.G, fillColor.B)
            }, new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings()
            { TextColor = Calvobex.GoogleMap.CalvobexData.CalvobexColor.White,
              FillColor = new Calvobex.GoogleMap.CalvobexData.CalvobexColor(255, 140, 0)
            });
        }
        /// <summary>
        /// Builds a grid of the largest charge each point can carry without any nearby structure
        /// exceeding its PPV limit, triangulates it, and draws contour segments at configured
        /// charge values.
        /// </summary>
        public async void chargeLimits()
        {
            try
            {
                if (layerChargeLimits == null)
                {
                    return;
                }
                await layerChargeLimits.Collection.RemoveAllAsync();
                tooltipListChargeLimits = new List<string>();
                // When the option is off in Main, the layer stays empty after the clear above.
                if (!Main.GetInstance().chargeLimits())
                {
                    return;
                }

                Convert = new WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong();
                Convert.Hemi = attenuation.hemi;
                Convert.Zone = attenuation.Zone;

                List<PpvClass> attenuationLawsList = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance());
                //rever essa questão da definição da massa de explosivo na velocidade de pico de partícula
                Microsoft.Xna.Framework.Vector3 pos;
                pos = new Microsoft.Xna.Framework.Vector3();
                if (attenuation.ppv.boreholes.Count > 0)
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(attenuation.ppv.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.GetInstance().getTerrain().BoreholesList.Count > 0)
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }
                Main.GetInstance().getTerrain().CenterOfBlast = new List<double>();
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.X) + Main.GetInstance().getConfiguration().CorrectionX + Main.GetInstance().getConfiguration().getInitialCoordinates()[0]);
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.Y) + Main.GetInstance().getConfiguration().CorrectionY + Main.GetInstance().getConfiguration().getInitialCoordinates()[1]);
                Convert.X = Main.GetInstance().getTerrain().CenterOfBlast[0];
                Convert.Y = Main.GetInstance().getTerrain().CenterOfBlast[1];

                // ----------------

                List<Structure> sis = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllStructures(Main.GetInstance()).Where(x => Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2((float)Convert.X, (float)Convert.Y)) < 5000 && x.Valid).ToList(); ;
                for (int i = sis.Count - 1; i >= 0; i--)
                {
                    ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                    conv.Latitude = sis[i].Latitude;
                    conv.Longitude = sis[i].Logitude;
                    conv.ToUTM();
                    if (Convert.Hemi != conv.Hemi || Convert.Zone != conv.Zone)
                    {
                        sis.RemoveAt(i);
                    }
                }

                
                // 2024-02-27 : Calculate limit for charge limits
                if (sis.Count > 0)
                {
                    // Midpoint of the extreme positions. Example: structures at X 1000 and 1400
                    // give centreX 1200 and deltaX 200, and limit takes the larger of deltaX and
                    // deltaY.
                    double centerX = ((sis.Max(x => x.X + x.Cx)) / 2) + ((sis.Min(x => x.X + x.Cx)) / 2);
                    double centerY = ((sis.Max(x => x.Y + x.Cy)) / 2) + ((sis.Min(x => x.Y + x.Cy)) / 2);
                    double deltaX = sis.Max(x => Math.Abs(x.X + x.Cx - centerX));
                    double deltaY = sis.Max(x => Math.Abs(x.Y + x.Cy - centerY));
                    double limit = deltaX > deltaY ? deltaX : deltaY;
                    // With one structure the grid centres on it and limit becomes 250, which is
                    // 2500 m after the factor below.
                    if (sis.Count == 1)
                    {
                        centerX = sis[0].X + sis[0].Cx;
                        centerY = sis[0].Y + sis[0].Cy;
                        limit = 250;
                    }
                    limit *= 10; //increase the limit by factor 10
                    double dimension = 100; //Square of dimension X dimension of positions
                    


                    // The grid spans centre ± limit with 101 × 101 = 10201 points. Example: limit
                    // 200 becomes 2000, giving a 40 m step from 800 m below the centre to 3200 m
                    // above it.
                    double actualStep = (2 * limit) / dimension; // Or step size

                    List<positionAndPPV> points = new List<positionAndPPV>();
                    PpvClass myPpv = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance()).First(x => x.Name == Main.GetInstance().getSelectedAttenuationLaw());
                    
                    for (int ix = 0; ix <= dimension; ix++) // Grid Dimension
                    {
                        for (int iy = 0; iy <= dimension; iy++)
                        {
                            double xEstimated = centerX - limit + ix * actualStep;
                            double yEstimated = centerY - limit + iy * actualStep;

                            ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                            conv.Hemi = attenuation.hemi;
                            conv.Zone = attenuation.Zone;

                            conv.X = xEstimated;
                            conv.Y = yEstimated;
                            // Latitude and longitude are stored with each point, while the
                            // contouring below works on the projected values.
                            conv.ToLatLon(xEstimated, yEstimated, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                            double estimatedValue = 10000000;
                            // Verify the value of the PPV calculate inversively caused by one point and get the value of the charge in function of the PPV (LIMIT)
                            for (int j = 0; j < sis.Count; j++)
                            {
                                // Inverts PPV = K · Q^Alpha · r^Beta into Q = (PPVlimit / (K ·
                                // r^Beta))^(1/Alpha). Example: limit 10, K = 1000, r = 100, Beta =
                                // -1.5 and Alpha = 0.5 give (10 / 1)^2 = 100 kg.
                                double r = Math.Sqrt(Math.Pow(sis[j].X + sis[j].Cx - xEstimated, 2) + Math.Pow(sis[j].Y + sis[j].Cy - yEstimated, 2));
                                double estimatedValueTemp = Math.Pow((sis[j].Ppv / (myPpv.K * Math.Pow(r, myPpv.Beta))), (1 / myPpv.Alpha));
                                // Keep the smallest allowed charge
                                if (estimatedValueTemp < estimatedValue)
                                {
                                    estimatedValue = estimatedValueTemp;
                                }
                            }

                            points.Add(new positionAndPPV { PPV = estimatedValue, X = conv.X, Y = conv.Y, Latitude = conv.Latitude, Longitude = conv.Longitude });// Add the PPV value to the struct list
                        }
                    }

                    // result.index holds vertex triples into ListPositionAndPPV. When isOk is
                    // false, no contour is drawn.
                    resultTriangulationForPPVChargeCalculation result = TriangulationOperations.getTriangulation(points);

                    // Levels come from configuration rows named "chargelimits", with floatValue as
                    // the charge and stringValue as the colour. Without such rows the levels are
                    // 10, 50 and 100 kg.
                    List<WinFormsGraphicsDevice.Class.Database.DatabaseDefaultConfiguration> valuesConfig = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "chargelimits").ToList();
                    List<double> chargeValues = new List<double>();
                    List<Color> chargeColors = new List<Color>();
                    if (valuesConfig.Count > 0)
                    {
                        for (int i = 0; i < valuesConfig.Count; i++)
                        {
                            chargeValues.Add(valuesConfig[i].floatValue);
                            chargeColors.Add(WinFormsGraphicsDevice.Class.General_Class.generalFunctions.stringToColor(valuesConfig[i].stringValue));
                        }
                    }
                    else
                    {
                        chargeValues.AddRange(new List<double>() { 10, 50, 100 });
                        chargeColors.AddRange(new List<Color>() { Color.Blue, Color.Red, Color.Red });
                    }
                    List<positionAndPPV> coordinates = new List<positionAndPPV>();
                    int controlIso = 1;
                    // For each level, coordinates is cleared, filled with pairs of segment end
                    // points, and drawn before the next level.
                    for (int k = 0; k < chargeValues.Count; k++)
                    {
                        if (result.isOk)
                        {
                            coordinates.Clear();

                            for (int i = 0; i < result.index.Count(); i += 3)
                            {
                                List<positionAndPPV> co = new List<positionAndPPV>();
                                int ind1 = result.index[i];
                                int ind2 = result.index[i + 1];
                                int ind3 = result.index[i + 2];
                                double valCoord1 = result.ListPositionAndPPV[ind1].PPV;
                                double valCoord2 = result.ListPositionAndPPV[ind2].PPV;
                                double valCoord3 = result.ListPositionAndPPV[ind3].PPV;
                                positionAndPPV point1 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind1].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind1].Yoriginal, PPV = result.ListPositionAndPPV[ind1].PPV };
                                positionAndPPV point2 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind2].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind2].Yoriginal, PPV = result.ListPositionAndPPV[ind2].PPV };
                                positionAndPPV point3 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind3].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind3].Yoriginal, PPV = result.ListPositionAndPPV[ind3].PPV };
                                // An edge is crossed when the level lies between its two end
                                // values, inclusive. The point is found by linear interpolation.
                                // Example: 40 and 60 with level 50 give the edge midpoint. Edges
                                // with equal end values are skipped here.
                                if ((valCoord1 >= chargeValues[k] && valCoord2 <= chargeValues[k]) || (valCoord2 >= chargeValues[k] && valCoord1 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord2 - valCoord1 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();

                                        double xEstimated1 = point1.Xoriginal + (point2.Xoriginal - point1.Xoriginal) * (chargeValues[k] - valCoord1) / (valCoord2 - valCoord1);
                                        double yEstimated1 = point1.Yoriginal + (point2.Yoriginal - point1.Yoriginal) * (chargeValues[k] - valCoord1) / (valCoord2 - valCoord1);
                                        co.Add(new positionAndPPV { X = xEstimated1, Y = yEstimated1 });
                                    }
                                }
                                if ((valCoord1 >= chargeValues[k] && valCoord3 <= chargeValues[k]) || (valCoord3 >= chargeValues[k] && valCoord1 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord3 - valCoord1 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();
                                        double xEstimated2 = point1.Xoriginal + (point3.Xoriginal - point1.Xoriginal) * (chargeValues[k] - valCoord1) / (valCoord3 - valCoord1);
                                        double yEstimated2 = point1.Yoriginal + (point3.Yoriginal - point1.Yoriginal) * (chargeValues[k] - valCoord1) / (valCoord3 - valCoord1);
                                        co.Add(new positionAndPPV { X = xEstimated2, Y = yEstimated2 });
                                    }
                                }
                                if ((valCoord3 >= chargeValues[k] && valCoord2 <= chargeValues[k]) || (valCoord2 >= chargeValues[k] && valCoord3 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord2 - valCoord3 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();
                                        double xEstimated3 = point3.Xoriginal + (point2.Xoriginal - point3.Xoriginal) * (chargeValues[k] - valCoord3) / (valCoord2 - valCoord3);
                                        double yEstimated3 = point3.Yoriginal + (point2.Yoriginal - point3.Yoriginal) * (chargeValues[k] - valCoord3) / (valCoord2 - valCoord3);
                                        co.Add(new positionAndPPV { X = xEstimated3, Y = yEstimated3 });
                                    }
                                }
                                // An edge whose two ends both equal the level, while the third
                                // vertex differs, is added whole as a segment.
                                if (valCoord2 == valCoord1 && valCoord2 == chargeValues[k] && valCoord2 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point1.Xoriginal, Y = point1.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point2.Xoriginal, Y = point2.Yoriginal });
                                }
                                if (valCoord3 == valCoord1 && valCoord1 == chargeValues[k] && valCoord2 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point1.Xoriginal, Y = point1.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point3.Xoriginal, Y = point3.Yoriginal });
                                }
                                if (valCoord2 == valCoord3 && valCoord3 == chargeValues[k] && valCoord1 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point2.Xoriginal, Y = point2.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point3.Xoriginal, Y = point3.Yoriginal });
                                }
                                // A segment is formed only when exactly two crossings were found.
                                // A triangle with one vertex exactly on the level can report three
                                // and then adds nothing through co.
                                if (co.Count == 2)
                                {
                                    coordinates.Add(co[0]);
                                    coordinates.Add(co[1]);
                                }
                            }
                        }
                        if (coordinates.Count > 0)
                        {
                            // Consecutive entries form one two-point polyline each, so a contour
                            // is drawn as many short segments.
                            for (int i = 0; i < coordinates.Count; i += 2)
                            {
                                List<LatLng> pathPoints = new List<LatLng>();
                                ConvertBetweenUTMandLatLong conv;
                                int nEnd = controlIso++;
                                conv = new ConvertBetweenUTMandLatLong();
                                conv.X = coordinates[i].X;
                                conv.Y = coordinates[i].Y; conv.Zone = attenuation.Zone;
                                conv.Hemi = attenuation.hemi; conv.ToLatLon(conv.X, conv.Y, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                                pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                                conv.X = coordinates[i + 1].X;
                                conv.Y = coordinates[i + 1].Y; conv.Zone = attenuation.Zone;
                                conv.Hemi = attenuation.hemi; conv.ToLatLon(conv.X, conv.Y, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                                pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                                await layerChargeLimits.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                                {
                                    StrokeColor = new CalvobexColor(chargeColors[k].R, chargeColors[k].G, chargeColors[k].B),
                                    StrokeOpacity = 1,
                                    StrokeWeight = 2,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid),
                                }, new PolylineDisplaySettings()
                                {
                                    StrokeColor = new CalvobexColor(chargeColors[k].R, chargeColors[k].G, chargeColors[k].B),
                                    StrokeOpacity = 1,
                                    StrokeWeight = 2,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid),
                                });
                                // Visibility follows the option's state at the moment each segment
                                // is added.
                                await layerChargeLimits.Collection.SetVisibleAsync(layerChargeLimits.Collection.Count - 1, Main.GetInstance().chargeLimits());
                                // One entry per segment keeps the index match, e.g. "Charge = 50
                                // kg".
                                tooltipListChargeLimits.Add("Charge = " + chargeValues[k].ToString() + " kg");
                            }
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws the line where the largest allowed charge equals the current charge mic. It uses
        /// the same grid and contouring as chargeLimits, but with one level and a grid sized from
        /// each structure's limit distance.
        /// </summary>
        public async void avoidZone()
        {
            try
            {
                if (layerAvoidZone == null)
                {
                    return;
                }
                await layerAvoidZone.Collection.RemoveAllAsync();
                tooltipListAvoidZone = new List<string>();
                // When the option is off in Main, the layer stays empty after the clear.
                if (!Main.GetInstance().safetyBlastZone())
                {
                    return;
                }

                Convert = new WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong();
                Convert.Hemi = attenuation.hemi;
                Convert.Zone = attenuation.Zone;

                List<PpvClass> attenuationLawsList = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance());
                //rever essa questão da definição da massa de explosivo na velocidade de pico de partícula
                Microsoft.Xna.Framework.Vector3 pos;
                pos = new Microsoft.Xna.Framework.Vector3();
                if (attenuation.ppv.boreholes.Count > 0)
                {
                    pos = Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(attenuation.ppv.boreholes.Select(x => x.Position).ToList());
                }
                else if (Main.GetInstance().getTerrain().BoreholesList.Count > 0)
                {
                    pos = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTerrain().BoreholesList.Select(x => x.Position).ToList());
                }
                else
                {
                    pos = Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }
                Main.GetInstance().getTerrain().CenterOfBlast = new List<double>();
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.X) + Main.GetInstance().getConfiguration().CorrectionX + Main.GetInstance().getConfiguration().getInitialCoordinates()[0]);
                Main.GetInstance().getTerrain().CenterOfBlast.Add((pos.Y) + Main.GetInstance().getConfiguration().CorrectionY + Main.GetInstance().getConfiguration().getInitialCoordinates()[1]);
                Convert.X = Main.GetInstance().getTerrain().CenterOfBlast[0];
                Convert.Y = Main.GetInstance().getTerrain().CenterOfBlast[1];

                // ----------------

                List<Structure> sis = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllStructures(Main.GetInstance()).Where(x => Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2((float)Convert.X, (float)Convert.Y)) < 5000 && x.Valid).ToList(); ;
                for (int i = sis.Count - 1; i >= 0; i--)
                {
                    ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                    conv.Latitude = sis[i].Latitude;
                    conv.Longitude = sis[i].Logitude;
                    conv.ToUTM();
                    if (Convert.Hemi != conv.Hemi || Convert.Zone != conv.Zone)
                    {
                        sis.RemoveAt(i);
                    }
                }

                // 2024-02-27 : Calculate limit for charge limits
                if (sis.Count > 0)
                {
                    // Midpoint of the extreme structure positions, including Cx and Cy.
                    double centerX = ((sis.Max(x => x.X + x.Cx)) / 2) + ((sis.Min(x => x.X + x.Cx)) / 2);
                    double centerY = ((sis.Max(x => x.Y + x.Cy)) / 2) + ((sis.Min(x => x.Y + x.Cy)) / 2);
                    double limit = 1000;
                    PpvClass myPpv = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAttenuationLaws(Main.GetInstance()).First(x => x.Name == Main.GetInstance().getSelectedAttenuationLaw());
                    // For one structure the grid side is twice the distance d = (PPVlimit / (K ·
                    // mic^Alpha))^(1/Beta), plus 10 %. Example: limit 10, K = 1000, mic = 100,
                    // Alpha = 0.5 and Beta = -1.5 give d = 0.001^(-2/3) = 100 m, so the side is
                    // 220 m.
                    if (sis.Count == 1)
                    {
                        centerX = sis[0].X + sis[0].Cx;
                        centerY = sis[0].Y + sis[0].Cy;
                        limit = 1.1 *  Math.Pow((sis[0].Ppv / (myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha))), (1 / myPpv.Beta))*2;
                    }
                    else
                    {
                        // For several structures the grid side is the larger extent of a box
                        // reaching 2·d beyond each structure's X and Y, where X and Y here exclude
                        // Cx and Cy.
                        double minX = sis.Select(x => x.X - Math.Pow((x.Ppv / (myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha))), (1 / myPpv.Beta))*2).Min();
                        double maxX = sis.Select(x => x.X + Math.Pow((x.Ppv / (myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha))), (1 / myPpv.Beta))*2).Max();
                        double minY = sis.Select(x => x.Y - Math.Pow((x.Ppv / (myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha))), (1 / myPpv.Beta))*2).Min();
                        double maxY = sis.Select(x => x.Y + Math.Pow((x.Ppv / (myPpv.K * Math.Pow(attenuation.ppv.mic, myPpv.Alpha))), (1 / myPpv.Beta))*2).Max();
                        double deltaX1 = maxX - minX;
                        double deltaX2 = maxY - minY;
                        limit = Math.Max(deltaX1, deltaX2);
                    }
                    double dimension = 100; //Square of dimension X dimension of positions
                    // The grid side is limit with a step of limit / 100, centred on centreX,
                    // centreY. Example: a 220 m side gives a 2.2 m step.
                    double actualStep = limit / dimension; // Or step size
                    List<positionAndPPV> points = new List<positionAndPPV>();
                    
                    for (int ix = 0; ix <= dimension; ix++) // Grid Dimension
                    {
                        for (int iy = 0; iy <= dimension; iy++)
                        {
                            double xEstimated = centerX - limit / 2 + ix * actualStep;
                            double yEstimated = centerY - limit / 2 + iy * actualStep;

                            ConvertBetweenUTMandLatLong conv = new ConvertBetweenUTMandLatLong();
                            conv.Hemi = attenuation.hemi;
                            conv.Zone = attenuation.Zone;

                            conv.X = xEstimated;
                            conv.Y = yEstimated;
                            conv.ToLatLon(xEstimated, yEstimated, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                            double estimatedValue = 10000000;
                            // Verify the value of the PPV calculate inversively caused by one point and get the value of the distance
                            for (int j = 0; j < sis.Count; j++)
                            {
                                double r = Math.Sqrt(Math.Pow(sis[j].X + sis[j].Cx - xEstimated, 2) + Math.Pow(sis[j].Y + sis[j].Cy - yEstimated, 2));
                                // Same inversion as chargeLimits, giving the allowed charge per
                                // structure. The smallest value over all structures is kept.
                                double estimatedValueTemp = Math.Pow((sis[j].Ppv / (myPpv.K * Math.Pow(r, myPpv.Beta))), (1 / myPpv.Alpha));//Relationship with max k limiting
                                // Keep the smallest allowed charge
                                if (estimatedValueTemp < estimatedValue)
                                {
                                    estimatedValue = estimatedValueTemp;
                                }
                            }

                            points.Add(new positionAndPPV { PPV = estimatedValue, X = conv.X, Y = conv.Y, Latitude = conv.Latitude, Longitude = conv.Longitude });// Add the PPV value to the struct list
                        }
                    }

                    resultTriangulationForPPVChargeCalculation result = TriangulationOperations.getTriangulation(points);

                    // The single level is the current charge. The drawn line separates grid points
                    // whose allowed charge is below mic from those above it.
                    List<double> chargeValues = new List<double>() { attenuation.ppv.mic};
                    List<positionAndPPV> coordinates = new List<positionAndPPV>();
                    int controlIso = 1;
                    for (int k = 0; k < chargeValues.Count; k++)
                    {
                        if (result.isOk)
                        {
                            coordinates.Clear();

                            for (int i = 0; i < result.index.Count(); i += 3)
                            {
                                List<positionAndPPV> co = new List<positionAndPPV>();
                                int ind1 = result.index[i];
                                int ind2 = result.index[i + 1];
                                int ind3 = result.index[i + 2];
                                double valCoord1 = result.ListPositionAndPPV[ind1].PPV;
                                double valCoord2 = result.ListPositionAndPPV[ind2].PPV;
                                double valCoord3 = result.ListPositionAndPPV[ind3].PPV;
                                positionAndPPV point1 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind1].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind1].Yoriginal, PPV = result.ListPositionAndPPV[ind1].PPV };
                                positionAndPPV point2 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind2].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind2].Yoriginal, PPV = result.ListPositionAndPPV[ind2].PPV };
                                positionAndPPV point3 = new positionAndPPV { Xoriginal = result.ListPositionAndPPV[ind3].Xoriginal, Yoriginal = result.ListPositionAndPPV[ind3].Yoriginal, PPV = result.ListPositionAndPPV[ind3].PPV };
                                if ((valCoord1 >= chargeValues[k] && valCoord2 <= chargeValues[k]) || (valCoord2 >= chargeValues[k] && valCoord1 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord2 - valCoord1 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();

                                        double xEstimated1 = point1.Xoriginal + (point2.Xoriginal - point1.Xoriginal) * (chargeValues[k] - valCoord1) / (valCoord2 - valCoord1);
                                        double yEstimated1 = point1.Yoriginal + (point2.Yoriginal - point1.Yoriginal) * (chargeValues[k] - valCoord1) / (valCoord2 - valCoord1);
                                        co.Add(new positionAndPPV { X = xEstimated1, Y = yEstimated1 });
                                    }
                                }
                                if ((valCoord1 >= chargeValues[k] && valCoord3 <= chargeValues[k]) || (valCoord3 >= chargeValues[k] && valCoord1 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord3 - valCoord1 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();
                                        double xEstimated2 = point1.Xoriginal + (point3.Xoriginal - point1.Xoriginal) * (chargeValues[k] - valCoord1) / (valCoord3 - valCoord1);
                                        double yEstimated2 = point1.Yoriginal + (point3.Yoriginal - point1.Yoriginal) * (chargeValues[k] - valCoord1) / (valCoord3 - valCoord1);
                                        co.Add(new positionAndPPV { X = xEstimated2, Y = yEstimated2 });
                                    }
                                }
                                if ((valCoord3 >= chargeValues[k] && valCoord2 <= chargeValues[k]) || (valCoord2 >= chargeValues[k] && valCoord3 <= chargeValues[k]))
                                {
                                    ConvertBetweenUTMandLatLong conv; if (valCoord2 - valCoord3 != 0)
                                    {
                                        conv = new ConvertBetweenUTMandLatLong();
                                        double xEstimated3 = point3.Xoriginal + (point2.Xoriginal - point3.Xoriginal) * (chargeValues[k] - valCoord3) / (valCoord2 - valCoord3);
                                        double yEstimated3 = point3.Yoriginal + (point2.Yoriginal - point3.Yoriginal) * (chargeValues[k] - valCoord3) / (valCoord2 - valCoord3);
                                        co.Add(new positionAndPPV { X = xEstimated3, Y = yEstimated3 });
                                    }
                                }
                                if (valCoord2 == valCoord1 && valCoord2 == chargeValues[k] && valCoord2 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point1.Xoriginal, Y = point1.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point2.Xoriginal, Y = point2.Yoriginal });
                                }
                                if (valCoord3 == valCoord1 && valCoord1 == chargeValues[k] && valCoord2 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point1.Xoriginal, Y = point1.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point3.Xoriginal, Y = point3.Yoriginal });
                                }
                                if (valCoord2 == valCoord3 && valCoord3 == chargeValues[k] && valCoord1 != valCoord3)
                                {
                                    coordinates.Add(new positionAndPPV { X = point2.Xoriginal, Y = point2.Yoriginal });
                                    coordinates.Add(new positionAndPPV { X = point3.Xoriginal, Y = point3.Yoriginal });
                                }
                                if (co.Count == 2)
                                {
                                    coordinates.Add(co[0]);
                                    coordinates.Add(co[1]);
                                }
                            }
                        }
                        if (coordinates.Count > 0)
                        {
                            for (int i = 0; i < coordinates.Count; i += 2)
                            {
                                List<LatLng> pathPoints = new List<LatLng>();
                                ConvertBetweenUTMandLatLong conv;
                                int nEnd = controlIso++;
                                conv = new ConvertBetweenUTMandLatLong();
                                conv.X = coordinates[i].X;
                                conv.Y = coordinates[i].Y; conv.Zone = attenuation.Zone;
                                conv.Hemi = attenuation.hemi; conv.ToLatLon(conv.X, conv.Y, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                                pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));
                                conv.X = coordinates[i + 1].X;
                                conv.Y = coordinates[i + 1].Y; conv.Zone = attenuation.Zone;
                                conv.Hemi = attenuation.hemi; 
                                conv.ToLatLon(conv.X, conv.Y, (int)Math.Round(conv.Zone, 0), conv.Hemi);
                                pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                                // Draw the new grid according to the PPV controled values
                                await layerAvoidZone.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                                {
                                    StrokeColor = CalvobexColor.Black,
                                    StrokeOpacity = 1,
                                    StrokeWeight = 4,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                                }, new PolylineDisplaySettings()
                                {
                                    StrokeColor = CalvobexColor.DeepPink,
                                    StrokeOpacity = 1,
                                    StrokeWeight = 4,
                                    Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                                });
                                await layerAvoidZone.Collection.SetVisibleAsync(layerAvoidZone.Collection.Count - 1, Main.GetInstance().safetyBlastZone());
                                // Rounded to whole kilograms, e.g. "Charge = 120 kg".
                                tooltipListAvoidZone.Add("Charge = " + string.Format("{0:0}", chargeValues[k]) + " kg");
                            }
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Draws outline polygons around all non-ghost boreholes: one at the personnel distance and
        /// one at the equipment distance. When crest limiting applies, the outlines split into
        /// first-row and other-row versions cut at the crest line.
        /// </summary>
        public async void clearenceZone()
        {
            try
            {
                if (layerClearanceZone == null)
                {
                    return;
                }
                await layerClearanceZone.Collection.RemoveAllAsync();
                tooltipListClearanceZone = new List<string>();

                List<Borehole> allBoreHoles = new List<Borehole>();
                // Ghost holes are left out of the circles. The crest-side centre further down
                // still uses every borehole.
                allBoreHoles = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();

                if (allBoreHoles.Count == 0)
                {
                    return;
                }
                double dist = 0;
                double dist2 = 0;
                // Manual distances apply to every hole. Otherwise each hole supplies its own
                // through getSafetyZone: [0] for personnel and [1] for equipment.
                bool useManualValuesClearanceZone = Main.GetInstance().getClearenceZoneManual;
                if (useManualValuesClearanceZone)
                {
                    dist = Main.GetInstance().getClearenceZoneSFManual;
                    dist2 = Main.GetInstance().getClearenceZoneSFEManual;
                }

                List<Microsoft.Xna.Framework.Vector3> allPointsPersonnel = new List<Microsoft.Xna.Framework.Vector3>();
                List<Microsoft.Xna.Framework.Vector3> allPointsEquipment = new List<Microsoft.Xna.Framework.Vector3>();
                List<Microsoft.Xna.Framework.Vector3> allPointsPersonnel2 = new List<Microsoft.Xna.Framework.Vector3>();
                List<Microsoft.Xna.Framework.Vector3> allPointsEquipment2 = new List<Microsoft.Xna.Framework.Vector3>();
                bool useCrestAsLimiter = false;
                List<Microsoft.Xna.Framework.Vector3> polyLimitCrestArea = new List<Microsoft.Xna.Framework.Vector3>();
                // Crest limiting needs at least two crest points, at least one borehole and
                // FlyRockParameters[6] set.
                if (Main.GetInstance().getTerrain().CrestAndToe.Crest.Count > 1 && Main.GetInstance().getTerrain().BoreholesList.Count > 0
                    && Main.GetInstance().getConfiguration().FlyRockParameters[6])
                {
                    useCrestAsLimiter = true;
                    // The fitted line is evaluated as y = coef.X + coef.Y · x at the X of the
                    // first two crest points, keeping their Z.
                    Vector3 coef = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.RegresionMMQ2D(Main.GetInstance().getTerrain().CrestAndToe.Crest);
                    Vector3 p1 = new Vector3(Main.GetInstance().getTerrain().CrestAndToe.Crest[0].X, coef.X + (coef.Y * Main.GetInstance().getTerrain().CrestAndToe.Crest[0].X), Main.GetInstance().getTerrain().CrestAndToe.Crest[0].Z);
                    Vector3 p2 = new Vector3(Main.GetInstance().getTerrain().CrestAndToe.Crest[1].X, coef.X + (coef.Y * Main.GetInstance().getTerrain().CrestAndToe.Crest[1].X), Main.GetInstance().getTerrain().CrestAndToe.Crest[1].Z);
                    Vector3 dir = p2 - p1;
                    dir.Normalize();
                    //Extend line
                    p1 -= dir * 10000;
                    // Both ends are pushed 10000 m outward so the line spans any blast area.
                    p2 += dir * 10000;
                    // The line direction is turned by 90 degrees in the XY plane through
                    // RotationXYbyAnyDegrees.
                    Vector3 rotatedDirection = Class.MathematicalAndLogicalClass.Mathes.RotationXYbyAnyDegrees(dir, Vector3.Zero, 90);
                    Vector3 centerOfBlast = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.GetInstance().getTerrain().BoreholesList.Select(x => x.Position).ToList());
                    // The projection minus the centre points from the borehole centre toward the
                    // line. When the perpendicular is within 90 of it, the perpendicular is
                    // flipped, so the band below reaches from the line back toward the boreholes.
                    if (WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.angleBetweenVectors(((WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.projectionPointInLine(centerOfBlast, p1, p2)) - centerOfBlast), rotatedDirection) < 90)
                    {
                        rotatedDirection *= -1;
                    }
                    // Four corners: the extended crest line, then the same line moved 10000 m
                    // along the perpendicular.
                    polyLimitCrestArea.AddRange(new List<Microsoft.Xna.Framework.Vector3>() { p1, p2, p2 + (rotatedDirection * 10000), p1 + (rotatedDirection * 10000) });
                }
                for (int i = 0; i < allBoreHoles.Count; i++)
                {
                    Borehole b = allBoreHoles[i];
                    if (!useManualValuesClearanceZone)
                    {
                        dist = b.getSafetyZone()[0];
                        dist2 = b.getSafetyZone()[1];
                    }
                    int isPersonal = 0;
                    int isPersonal2 = 0;
                    // Nineteen angles from 0 to 360 in steps of 20, where 0 and 360 give the same
                    // point. A distance outside (0, 10000) adds no points.
                    for (int j = 0; j <= 360; j += 20)
                    {
                        if (dist > 0 && dist < 10000)
                        {
                            Microsoft.Xna.Framework.Vector3 newPoint = b.Position + new Microsoft.Xna.Framework.Vector3((float)(dist * Math.Cos((((double)j / 180) * Math.PI))), (float)(dist * Math.Sin((((double)j / 180) * Math.PI))), 0);
                            if (useCrestAsLimiter)
                            {
                                bool temp = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(polyLimitCrestArea, newPoint);
                                // First-row holes keep points outside the band, beyond the crest
                                // line. Holes in later rows keep points inside it.
                                if ((b.LineNumber == 1) && !temp)
                                {
                                    allPointsPersonnel.Add(newPoint);
                                    isPersonal = 1;
                                }
                                if (b.LineNumber > 1 && temp)
                                {
                                    allPointsPersonnel2.Add(newPoint);
                                    isPersonal = 2;
                                }
                            }
                            else
                            {
                                allPointsPersonnel.Add(newPoint);
                            }
                        }
                        if (dist2 > 0 && dist2 < 10000)
                        {
                            Microsoft.Xna.Framework.Vector3 newPoint = b.Position + new Microsoft.Xna.Framework.Vector3((float)(dist2 * Math.Cos((((double)j / 180) * Math.PI))), (float)(dist2 * Math.Sin((((double)j / 180) * Math.PI))), 0);
                            if (useCrestAsLimiter)
                            {
                                bool temp = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(polyLimitCrestArea, newPoint);
                                if (b.LineNumber == 1 && !temp)
                                {
                                    allPointsEquipment.Add(newPoint);
                                    isPersonal2 = 1;
                                }
                                if (b.LineNumber > 1 && temp)
                                {
                                    allPointsEquipment2.Add(newPoint);
                                    isPersonal2 = 2;
                                }
                            }
                            else
                            {
                                allPointsEquipment.Add(newPoint);
                            }
                        }
                    }
                    // isPersonal and isPersonal2 record which set this hole fed. The circle's
                    // crossings with the crest line (the first two corners of the band) are added
                    // to that set, so the outline ends at the crest.
                    if (useCrestAsLimiter)
                    {
                        if (isPersonal == 1)
                        {
                            allPointsPersonnel.AddRange(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.GetIntersectionSegmentLineCircle(polyLimitCrestArea.Take(polyLimitCrestArea.Count - 2).ToList(), b.Position, dist));
                        }
                        else if (isPersonal == 2)
                        {
                            allPointsPersonnel2.AddRange(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.GetIntersectionSegmentLineCircle(polyLimitCrestArea.Take(polyLimitCrestArea.Count - 2).ToList(), b.Position, dist));
                        }
                        if (isPersonal2 == 1)
                        {
                            allPointsEquipment.AddRange(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.GetIntersectionSegmentLineCircle(polyLimitCrestArea.Take(polyLimitCrestArea.Count - 2).ToList(), b.Position, dist2));
                        }
                        else if (isPersonal2 == 2)
                        {
                            allPointsEquipment2.AddRange(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.GetIntersectionSegmentLineCircle(polyLimitCrestArea.Take(polyLimitCrestArea.Count - 2).ToList(), b.Position, dist2));
                        }
                    }

                }
                // Both main sets need at least three points. If either falls short, nothing is
                // drawn, including the other-row sets.
                if (allPointsPersonnel.Count < 3 || allPointsEquipment.Count < 3)
                {
                    return;
                }
                // Each point set is reduced to its outline by ConvexHull.getPoly and then closed
                // by repeating its first point, so n outline points give n segments below.
                allPointsPersonnel = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allPointsPersonnel);
                allPointsEquipment = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allPointsEquipment);
                if (useCrestAsLimiter)
                {
                    allPointsPersonnel2 = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allPointsPersonnel2);
                    allPointsEquipment2 = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.ConvexHull.getPoly(allPointsEquipment2);
                }
                allPointsPersonnel.Add(allPointsPersonnel.First());
                allPointsEquipment.Add(allPointsEquipment.First());
                if (useCrestAsLimiter)
                {
                    if (allPointsPersonnel2.Count > 0)
                    {
                        allPointsPersonnel2.Add(allPointsPersonnel2.First());
                    }
                    if (allPointsEquipment2.Count > 0)
                    {
                        allPointsEquipment2.Add(allPointsEquipment2.First());
                    }
                }
                int controlIso = 1;
                // Each edge is drawn as its own polyline so that the feature index matches its
                // tooltip entry.
                for (int i = 0; i < allPointsPersonnel.Count() - 1; i++)
                {
                    List<LatLng> pathPoints = new List<LatLng>();
                    int nEnd = controlIso++;
                    ConvertBetweenUTMandLatLong conv;
                    conv = new ConvertBetweenUTMandLatLong();
                    // Here the X/Y correction is added only when UserCorrection is set. The other
                    // drawing methods add CorrectionX and CorrectionY unconditionally.
                    conv.X = allPointsPersonnel[i].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsPersonnel[i].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi;
                    conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));
                    conv.X = allPointsPersonnel[i + 1].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsPersonnel[i + 1].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi; conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                    await layerClearanceZone.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.Red,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    }, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.DeepPink,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    });
                    await layerClearanceZone.Collection.SetVisibleAsync(layerClearanceZone.Collection.Count - 1, Main.GetInstance().clearenzeZoneShow());
                    // Distance from the edge's second end point, which is what conv holds now, to
                    // CenterOfBlast[0], [1].
                    string textD = CalculateDistance(conv.X, conv.Y, Main.GetInstance().getTerrain().CenterOfBlast[0], Main.GetInstance().getTerrain().CenterOfBlast[1]);
                    if (useCrestAsLimiter)
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Personnel: " + textD + "FIRST ROW - SF: " + Main.GetInstance().getClearenceZoneSF);
                    }
                    else
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Personnel: " + textD + " - SF: " + Main.GetInstance().getClearenceZoneSF);
                    }
                }
                // Equipment edges are drawn in purple, personnel edges in red.
                controlIso = 1;
                for (int i = 0; i < allPointsEquipment.Count() - 1; i++)
                {
                    List<LatLng> pathPoints = new List<LatLng>();
                    int nEnd = controlIso++;
                    ConvertBetweenUTMandLatLong conv;
                    conv = new ConvertBetweenUTMandLatLong();
                    conv.X = allPointsEquipment[i].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsEquipment[i].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi;
                    conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));
                    conv.X = allPointsEquipment[i + 1].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsEquipment[i + 1].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi; conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                    await layerClearanceZone.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.Purple,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    }, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.DeepPink,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    });
                    await layerClearanceZone.Collection.SetVisibleAsync(layerClearanceZone.Collection.Count - 1, Main.GetInstance().clearenzeZoneShow());
                    string textD = CalculateDistance(conv.X, conv.Y, Main.GetInstance().getTerrain().CenterOfBlast[0], Main.GetInstance().getTerrain().CenterOfBlast[1]);
                    if (useCrestAsLimiter)
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Equipment: " + textD + "FIRST ROW - SF: " + Main.GetInstance().getClearenceZoneSFE);
                    }
                    else
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Equipment: " + textD + " - SF: " + Main.GetInstance().getClearenceZoneSFE);
                    }
                }
                controlIso = 1;
                for (int i = 0; i < allPointsPersonnel2.Count() - 1; i++)
                {
                    List<LatLng> pathPoints = new List<LatLng>();
                    int nEnd = controlIso++;
                    ConvertBetweenUTMandLatLong conv;
                    conv = new ConvertBetweenUTMandLatLong();
                    conv.X = allPointsPersonnel2[i].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsPersonnel2[i].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi;
                    conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));
                    conv.X = allPointsPersonnel2[i + 1].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsPersonnel2[i + 1].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi; conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                    await layerClearanceZone.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.Red,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    }, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.DeepPink,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Solid)
                    });
                    await layerClearanceZone.Collection.SetVisibleAsync(layerClearanceZone.Collection.Count - 1, Main.GetInstance().clearenzeZoneShow());
                    string textD = CalculateDistance(conv.X, conv.Y, Main.GetInstance().getTerrain().CenterOfBlast[0], Main.GetInstance().getTerrain().CenterOfBlast[1]);
                    if (useCrestAsLimiter)
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Personnel: " + textD + " OTHER ROWS - SF: " + Main.GetInstance().getClearenceZoneSF);
                    }
                    else
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Personnel: " + textD + " - SF: " + Main.GetInstance().getClearenceZoneSF);
                    }
                }
                controlIso = 1;
                // Other-row equipment edges are dashed, with a wide semi-transparent blue second
                // style.
                for (int i = 0; i < allPointsEquipment2.Count() - 1; i++)
                {
                    List<LatLng> pathPoints = new List<LatLng>();
                    int nEnd = controlIso++;
                    ConvertBetweenUTMandLatLong conv;
                    conv = new ConvertBetweenUTMandLatLong();
                    conv.X = allPointsEquipment2[i].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsEquipment2[i].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi;
                    conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));
                    conv.X = allPointsEquipment2[i + 1].X + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionX : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                    conv.Y = allPointsEquipment2[i + 1].Y + (Main.GetInstance().getConfiguration().UserCorrection ? Main.GetInstance().getConfiguration().CorrectionY : 0) + Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                    conv.Zone = attenuation.Zone; conv.Hemi = attenuation.hemi; conv.ToLatLon();
                    pathPoints.Add(new LatLng(conv.Latitude, conv.Longitude));

                    await layerClearanceZone.Collection.AddAsync(new Polyline(new Path(pathPoints)), EFeatureDisplayMode.Normal, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.Purple,
                        StrokeOpacity = 1,
                        StrokeWeight = 4,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
                    }, new PolylineDisplaySettings()
                    {
                        StrokeColor = CalvobexColor.Blue,
                        StrokeOpacity = 0.6,
                        StrokeWeight = 10,
                        Style = new Calvobex.GoogleMap.DisplaySettings.Styles.LineStyle(ELineStyleType.Dash)
                    });
                    await layerClearanceZone.Collection.SetVisibleAsync(layerClearanceZone.Collection.Count - 1, Main.GetInstance().clearenzeZoneShow());
                    string textD = CalculateDistance(conv.X, conv.Y, Main.GetInstance().getTerrain().CenterOfBlast[0], Main.GetInstance().getTerrain().CenterOfBlast[1]);
                    if (useCrestAsLimiter)
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Equipment: " + textD + "  OTHER ROWS - SF: " + Main.GetInstance().getClearenceZoneSFE);
                    }
                    else
                    {
                        tooltipListClearanceZone.Add("Clearence Zone Equipment: " + textD + "  - SF: " + Main.GetInstance().getClearenceZoneSFE);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the rounded plane distance with a metre suffix. Any NaN input, or two identical
        /// points, gives an empty string.
        /// </summary>
        public static string CalculateDistance(double x1, double y1, double x2, double y2)
        {
            if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
            {
                return string.Empty;
            }
            double deltaX = x2 - x1;
            double deltaY = y2 - y1;
            if (deltaX == 0 && deltaY == 0)
            {
                return string.Empty;
            }
            // Example: (0, 0) to (3, 4) gives "5 m ".
            int distance = (int)(Math.Round(Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2))));
            return string.Format("{0} m ", distance);
        }

        #endregion
        /// <summary>
        /// Disposes the designer container when present, then the base UserControl, which also
        /// disposes its child controls such as the map and the search box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout sets a 1105 × 462 size with font scaling. The Map assigned to _map here
        /// is replaced by initializeComponentMap.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Mapa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Mapa";
            this.Size = new System.Drawing.Size(1105, 462);

            _map = new Map();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
