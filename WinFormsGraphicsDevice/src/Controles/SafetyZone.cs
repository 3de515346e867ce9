/*
 * Clusters the terrain's borehole positions, draws one closed safety-zone outline on a map, and
 * exports it to a folder. Calculate starts a BackgroundWorker whose DoWork passes the offset
 * borehole positions, the cluster count and the distance to Mathes.getCluster. RunWorkerCompleted
 * chains the returned clusters, joins their hulls into one closed vertex list (resultTotal),
 * converts each segment to latitude/longitude and draws it. Export reads resultTotal and
 * latAverage, so it works only after a calculation. Drawing and place search both use layers
 * created in Map_MapInitialized, so they need the map to be initialized first.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.DisplaySettings.Styles;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Places;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using static WinFormsGraphicsDevice.Class.Topograph.ConvertBetweenUTMandLatLong;
using Exclusion_Zone_DLL;
using Calvobex.GoogleMap;
using System.Net.Http;
using System.Drawing.Drawing2D;
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Events;
using WinFormsGraphicsDevice.Controles;
using Newtonsoft.Json.Linq;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Controls;


namespace WinFormsGraphicsDevice.Controles
{
    public partial class SafetyZone : Form
    {
        /// <summary>
        /// Polyline layer for the zone outline; it stays null until Map_MapInitialized has run.
        /// </summary>
        public PolylineLayer layerClearanceZone;
        /// <summary>
        /// Layer that holds the single pin for the last searched place; it also stays null until
        /// the map is initialized.
        /// </summary>
        public BubblePinLayer searchLayer;
        private TextBox searchBox;
        private const string SearchPlaceholder = "Enter a location";
        private FloatingDropdownSearchControl searchControl;

        /// <summary>
        /// Written by DoWork on the worker thread and then reordered in place by RunWorkerCompleted
        /// on the UI thread.
        /// </summary>
        List<clusterResult> clustersResult = new List<clusterResult>();        
        List<string> layersNames = new List<string> { "clearance"};
        /// <summary>
        /// A new worker is created on every calculation, so handlers are never attached twice to
        /// the same instance.
        /// </summary>
        BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Closed vertex list of the last calculated zone, in the same local coordinates as the
        /// boreholes; it is empty until a calculation succeeds.
        /// </summary>
        List<Vector3> resultTotal = new List<Vector3>();
        public Main Main;
        public int zone = 29;
        public bool north = true;
        /// <summary>
        /// Only the first successful calculation recenters and zooms the map; later runs keep the
        /// user's current view.
        /// </summary>
        bool setcenter = true;
        /// <summary>
        /// Mean latitude of the drawn vertices, used at export to choose the latitude band letter.
        /// </summary>
        double latAverage;
        /// <summary>
        /// The starting values of distance and cluster match the designer defaults of integerInput2
        /// (400) and integerInput1 (1).
        /// </summary>
        double distance = 400;
        int cluster = 1;
        /// <summary>
        /// The export flow resets cancel and blastName, opens two dialogs that receive this form,
        /// then reads both after the dialogs close.
        /// </summary>
        public bool cancel = false;
        public string blastName = "";

        /// <summary>
        /// InitializeComponent must run before initSearchComponents, so the search control is added
        /// after the designer controls and can be brought in front of them.
        /// </summary>
        public SafetyZone(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            initSearchComponents();
        }

        /// <summary>
        /// Creates the place search control, places it over the map area (the map sits at 8,34 and
        /// is 881 by 395), and routes a chosen place to SearchControl_PlaceSelected.
        /// </summary>
        private void initSearchComponents()
        {
            string GoogleApikey = "YOUR_GOOGLE_API_KEY";


            searchControl = new FloatingDropdownSearchControl(GoogleApikey);
            searchControl.Left = 300;
            searchControl.Top = 50;
            searchControl.PlaceSelected += SearchControl_PlaceSelected;
            this.Controls.Add(searchControl);
            // Without this the map control, added earlier, would be drawn over the search control.
            searchControl.BringToFront();
        }

        /// <summary>
        /// Requests the details of the chosen place; the answer arrives through
        /// OnGetPlaceDetailsCompleted rather than as a return value.
        /// </summary>
        private async void SearchControl_PlaceSelected(object sender, PlaceSelectedEventArgs e)
        {
            // Llamar al servicio de detalles de lugar para obtener la ubicación
            var fields = new List<string> { "geometry", "name" };
            // Only geometry and name are requested, because the handler reads only the location
            // and the name.
            var detailsRequest = new PlaceDetailsRequest(e.PlaceId, fields, null, ECultureType.English_UnitedStates);

            // Asociar el manejador del evento al servicio
            Map.GetPlaceDetailsCompleted -= OnGetPlaceDetailsCompleted;
            // Removing before adding keeps exactly one subscription, so repeated searches do not
            // run the handler several times.
            Map.GetPlaceDetailsCompleted += OnGetPlaceDetailsCompleted;

            // Ejecutar el servicio de detalles de lugar
            await Map.PlacesService.BeginGetPlaceDetailsAsync(detailsRequest);
        }

        /// <summary>
        /// Cuando acaba la petición de detalles de lugar el servicio lanza este evento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnGetPlaceDetailsCompleted(object sender, GetPlaceDetailsCompletedEventArgs e)
        {
            // On any status other than Ok the user sees the status, and the current pin and view
            // are left unchanged.
            if (e.Status == EPlacesServiceStatus.Ok && e.Result != null)
            {
                //Ubicación del lugar
                var location = e.Result.Geometry?.Location;
                if (location != null)
                {
                    //Move map to pin
                    await this.Map.PanToAsync(location);
                    // The map first pans to the place, then zooms to level 14.
                    await this.Map.SetMapZoomAsync(14);

                    //Remove previous pin
                    await this.searchLayer.Collection.RemoveAllAsync();

                    //Dar estilo al pin
                    var bubblePinCollection = searchLayer.Collection;
                    // The pin is labelled with the place name returned by the service and has an
                    // empty second text.
                    var Poi = new BubblePin(location.Lat, location.Lng, e.Result.Name, "");
                    await bubblePinCollection.AddAsync(
                        Poi,
                        EFeatureDisplayMode.Normal,
                            new BubblePinDisplaySettings
                            {
                                TextColor = CalvobexColor.Black,
                                FillColor = new CalvobexColor(255, 99, 71)

                            },
                            new BubblePinDisplaySettings
                            {
                                TextColor = CalvobexColor.White,
                                FillColor = new CalvobexColor(255, 140, 0),
                            });
                }
            }
            else
            {
                MessageBox.Show($"Place details not found: {e.Status.ToString()}");
            }
        }

        /// <summary>
        /// Calculate.
        /// </summary>
        void calculate()
        {
            // The button is disabled and the spinner shown before the worker starts, so only one
            // calculation runs at a time; if starting it throws, the catch restores both.
            try
            {
                //Servicios de procesamiento en backgrund
                this.BackgroundWorker = new BackgroundWorker();
                this.BackgroundWorker.RunWorkerCompleted += this.BackgroundWorker_RunWorkerCompleted;
                this.BackgroundWorker.DoWork += this.BackgroundWorker_DoWork;
                //Lanza el servicio
                buttonCalculate.Enabled = false;
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
                BackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                circularProgress1.Visible = false;
                buttonCalculate.Enabled = true;
            }
        }
        /// <summary>
        /// Calculate the safety zone.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Correction offsets default to zero and come from the configuration only when
            // UserCorrection is set.
            double correctionX = 0;
            double correctionY = 0;
            if (Main.getConfiguration().UserCorrection)
            {
                correctionX = Main.getConfiguration().CorrectionX;
                correctionY = Main.getConfiguration().CorrectionY;
            }
            // Each borehole becomes a Vector3 whose X and Y are shifted by the correction while Z
            // is kept, e.g. X 100 with CorrectionX 2.5 becomes 102.5; the result replaces
            // clustersResult.
            clustersResult = Mathes.getCluster(Main.getTerrain().BoreholesList.Select(x => new Vector3(x.Position.X + (float)correctionX, x.Position.Y + (float)correctionY, x.Position.Z)).ToList(), cluster, distance);

        }
        /// <summary>
        /// Cuando el servicio del background para, procesa la información.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Needs layerClearanceZone from Map_MapInitialized; any exception, including an empty
            // cluster list reaching First(), is caught here, and the old outline has already been
            // cleared by then.
            try
            {
                await layerClearanceZone.Collection.RemoveAllAsync();
                int controlIso = 0;
                int Zone = Main.MyVibrationOptions.Zone;
                Hemisphere hemi = Main.MyVibrationOptions.hemi;
                // The first two values are added to the local X and Y below to rebuild full
                // projected coordinates before conversion.
                List<double> starter = Main.getConfiguration().getInitialCoordinates();
                List<double> lat = new List<double>();
                List<double> lng = new List<double>();
                List<clusterResult> clusterBack = new List<clusterResult>();
                resultTotal = new List<Vector3>();
                // With one cluster its hull is the outline; with two or more the hulls are chained
                // and stitched into one walk.
                if (clustersResult.Count > 1)
                {
                    // Greedy nearest-neighbour chain: the walk starts at the first cluster, each
                    // step appends the remaining cluster whose center is closest to the last
                    // appended one, and the list is then replaced by that chain.
                    clusterBack.Add(clustersResult.First());
                    clustersResult = clustersResult.Where(x => x != clustersResult.First()).ToList();
                    while (clustersResult.Count > 0)
                    {
                        clusterResult nearCluster = clustersResult.Select(x => new { x, distance = Vector3.Distance(clusterBack.Last().center, x.center) }).OrderBy(x => x.distance).First().x;
                        clusterBack.Add(nearCluster);
                        clustersResult = clustersResult.Where(x => x != nearCluster).ToList();
                    }
                    clustersResult = clusterBack;
                    List<Vector3> controlOrder = new List<Vector3>();
                    List<Vector3> controlOrder2 = new List<Vector3>();
                    List<List<Vector3>> totalList = new List<List<Vector3>>();

                    // For each consecutive pair, minP1 is the hull point of the first cluster
                    // closest to any hull point of the second, and minP2 is the second cluster's
                    // hull point closest to minP1; these pairs are the bridges between hulls.
                    for (int i = 0; i < clustersResult.Count - 1; i++)
                    {
                        clusterResult k1 = clustersResult[i % clustersResult.Count];
                        clusterResult k2 = clustersResult[(i + 1) % clustersResult.Count];
                        Vector3 minP1 = k1.hull.Select(x => new { x, distanceP1 = k2.hull.Select(p => Vector3.Distance(p, x)).Min() }).OrderBy(x => x.distanceP1).First().x;
                        controlOrder.Add(minP1);
                        Vector3 minP2 = k2.hull.Select(x => new { x, distanceP2 = Vector3.Distance(x, minP1) }).OrderBy(x => x.distanceP2).First().x;





                        controlOrder2.Add(minP2);
                    }
                    // Each hull is rotated so it starts where it is entered: the first at its
                    // bridge out (controlOrder[0]) and every later one at its bridge in
                    // (controlOrder2[i-1]).
                    for (int i = 0; i < clustersResult.Count - 1; i++)
                    {
                        if (i == 0)
                        {
                            clustersResult[i].hull = orderByPoint(controlOrder[i], clustersResult[i].hull);
                        }
                        else
                        {
                            clustersResult[i].hull = orderByPoint(controlOrder2[i - 1], clustersResult[i].hull);
                        }
                    }

                    // The loop above stops before the last cluster, so the last hull is rotated
                    // here, starting at the last entry point.
                    clustersResult.Last().hull = orderByPoint(controlOrder2.Last(), clustersResult.Last().hull);
                    for (int i = 0; i < clustersResult.Count; i++)
                    {
                        // Repeating the first point closes each ring; getOnePolygon relies on this
                        // so that a walk into a hull ends where it began.
                        clustersResult[i].hull.Add(clustersResult[i].hull.First());
                        totalList.Add(clustersResult[i].hull);
                    }
                    // The stitching starts at the first hull with the first bridge point as the
                    // target.
                    resultTotal = getOnePolygon(controlOrder.First(), controlOrder, controlOrder2, new List<Vector3>(), 0, totalList);
                }
                else
                {
                    // This list is the cluster's own hull, so the closing point is also appended
                    // to that hull.
                    resultTotal = clustersResult.First().hull;
                    resultTotal.Add(resultTotal.First());
                }
                // The list is closed, so Count - 1 segments cover the whole outline; each segment
                // becomes its own two-point polyline.
                for (int i = 0; i < resultTotal.Count - 1; i++)
                {
                    List<LatLng> carreral = new List<LatLng>();
                    // Both segment ends go through the same converter object, using the zone and
                    // hemisphere from the vibration options instead of the zone and north fields.
                    int j = controlIso++;
                    var result = new ConvertBetweenUTMandLatLong();
                    result.X = resultTotal[i % resultTotal.Count].X + starter[0];
                    result.Y = resultTotal[i % resultTotal.Count].Y + starter[1];
                    result.Zone = Zone;
                    result.Hemi = hemi;
                    result.ToLatLon();
                    carreral.Add(new LatLng(result.Latitude, result.Longitude));
                    result.X = resultTotal[(i + 1) % resultTotal.Count].X + starter[0];
                    result.Y = resultTotal[(i + 1) % resultTotal.Count].Y + starter[1];
                    result.ToLatLon();
                    carreral.Add(new LatLng(result.Latitude, result.Longitude));
                    // Only the second end of each segment is recorded; because the list is closed,
                    // this still covers every vertex once per visit.
                    lat.Add(result.Latitude);
                    lng.Add(result.Longitude);
                    await layerClearanceZone.Collection.AddAsync(
                new Polyline(new Path(carreral)),
                EFeatureDisplayMode.Normal,
                new PolylineDisplaySettings
                {
                    StrokeColor = CalvobexColor.Black,
                    StrokeOpacity = 1,
                    StrokeWeight = 4,
                    Style = new LineStyle(ELineStyleType.Solid)
                },
               new PolylineDisplaySettings
               {
                   StrokeColor = CalvobexColor.DeepPink,
                   StrokeOpacity = 1,
                   StrokeWeight = 4,
                   Style = new LineStyle(ELineStyleType.Solid)
               }
            );
                    // The polyline just added is at index Count - 1 and is made visible
                    // explicitly.
                    await layerClearanceZone.Collection.SetVisibleAsync(layerClearanceZone.Collection.Count - 1, true);
                }
                if (setcenter)
                {
                    // The center is the plain average of the recorded latitudes and longitudes,
                    // which is enough for a small site.
                    LatLng promedio = new LatLng(lat.Average(), lng.Average());
                    await Map.SetMapCenterAsync(promedio.Lat, promedio.Lng);
                    await Map.SetMapZoomAsync(15);
                    setcenter = false;
                }
                latAverage = lat.Average();
            }
            catch (Exception e1)
            {

            }
            // These run after both success and a caught exception, so the UI is always unlocked
            // again.
            circularProgress1.Visible = false;
            buttonCalculate.Enabled = true;
        }
        /// <summary>
        /// Recursive stitch: it walks hull number control and appends each point, and when it
        /// reaches the bridge point refe (within 0.01) it inserts the next hull and then repeats
        /// the bridge point. Example with two closed hulls A [a0,a1,a2,a0], rotated to start at
        /// bridge a0, and B [b0,b1,b2,b0]: it yields a0,b0,b1,b2,b0,a0,a1,a2,a0.
        /// </summary>
        List<Vector3> getOnePolygon(Vector3 refe, List<Vector3> ref1, List<Vector3> ref2, List<Vector3> result, int control, List<List<Vector3>> totalList)
        {
            try
            {
                bool join = false;
                for (int i = 0; i < totalList[control].Count; i++)
                {
                    result.Add(totalList[control][i]);
                    // The join flag makes sure a hull whose closing point equals its start does
                    // not insert the next hull a second time.
                    if (control < ref1.Count && Vector3.Distance(refe, totalList[control][i]) < 0.01f && join == false && control < totalList.Count)
                    {
                        // When the next hull is the last one, it has no further bridge, so it is
                        // copied whole instead of being recursed into.
                        if (control + 1 == ref1.Count)
                        {
                            result.AddRange(totalList[control + 1]);
                            result.Add(totalList[control][i]);
                            join = true;
                        }
                        else
                        {
                            // Middle hulls are recursed into with their own outgoing bridge point,
                            // and result is filled in place through the shared list.
                            getOnePolygon(ref1[control + 1], ref1, ref2, result, control + 1, totalList);
                            result.Add(totalList[control][i]);
                            join = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }
            return result;



        }
        /// <summary>
        /// Rotates a closed loop of points so that it starts at the element within 0.01 of p and
        /// wraps around by modulo; e.g. [a,b,c,d] with p at c gives [c,d,a,b].
        /// </summary>
        List<Vector3> orderByPoint(Vector3 p, List<Vector3> list)
        {
            List<Vector3> result = new List<Vector3>();
            try
            {
                int c = 0;
                bool start = false;
                // An empty list returns at once; if nothing matches p, the counter guard below
                // ends the loop with an empty result.
                while (result.Count < list.Count)
                {
                    if (start == false)
                    {
                        if (Vector3.Distance(list[c % list.Count], p) < 0.01f)
                        {
                            result.Add(list[c % list.Count]);
                            start = true;
                        }
                        c++;
                    }
                    else
                    {
                        result.Add(list[c % list.Count]);
                        c++;
                    }
                    if (c > 10000)
                    {
                        return result;
                    }
                }
            }
            catch
            {

            }
            return result;
        }
        /// <summary>
        ///Try to remove the specific layer.
        /// </summary>
        /// <param name="layer"></param>
        public async void tryRemove(string layer)
        {
            try
            {
                await this.Map.FeatureLayerCollection.RemoveAsync(layer);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Change number of cluster to search.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this value to 1 through 3; it is read on the next calculation.
            cluster = integerInput1.Value;
        }
        /// <summary>
        /// Change the max distance between blast hole to define a cluster.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void integerInput2_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this value to 10 through 10000 in steps of 25; it is read on the
            // next calculation.
            distance = integerInput2.Value;
        }
        /// <summary>
        /// Start to calculate zone from blast hole
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            calculate();
        }

        /// <summary>
        /// Export the calculated zone to a folder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem1_Click(object sender, EventArgs e)
        {


            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();

                // Both values are reset so that an earlier export's cancel or name cannot carry
                // over.
                cancel = false;
                blastName = "";
                // A zone exists only after a successful calculation has filled resultTotal.
                if (resultTotal.Count == 0)
                {
                    MessageBox.Show("You must to calculate the zone before export it.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    if (fbd.ShowDialog() == DialogResult.OK)
                    {
                        int Zone = Main.MyVibrationOptions.Zone;
                        Hemisphere hemi = Main.MyVibrationOptions.hemi;
                        CompareElectronicDataConfirm confirm = new CompareElectronicDataConfirm(this);
                        confirm.TopMost = true;
                        confirm.ShowDialog(this);
                        sagetyZoneBlastName blas = new sagetyZoneBlastName(this);
                        blas.TopMost = true;
                        blas.ShowDialog(this);
                        // The check runs only after both dialogs close, so the folder choice is
                        // discarded if either one sets cancel.
                        if (cancel)
                        {
                            return;

                        }
                        List<double> starter = Main.getConfiguration().getInitialCoordinates();
                        ExclusionZone exc = new ExclusionZone();
                        // Local points are shifted back by the starting coordinates and passed as
                        // floats, closing point included; the zone label is the zone number plus
                        // the band letter, e.g. zone 29 with latAverage 40.5 gives "29T".
                        exc.GenerateFile(fbd.SelectedPath, Zone.ToString() + getLetter(latAverage), resultTotal.Select(x => new ExclusionZonePoint((float)(x.X + starter[0]), (float)(x.Y + starter[1]))).ToList(), blastName);
                        MessageBox.Show($"Success to export the data.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            catch (Exception arg)
            {
                MessageBox.Show(arg.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// Convert lat to letter.
        /// </summary>
        /// <param name="lat"></param>
        /// <returns></returns>
        string getLetter(double lat)
        {
            // Each 8-degree band of latitude maps to one letter: north counts up from N (40.5
            // gives floor(5.06) = 5, so "T") and south counts down from M (-33.9 gives floor(4.24)
            // = 4, so "H"); values beyond the tenth band give an empty string.
            if (lat >= 0)
            {
                int w = (int)Math.Floor(lat / 8);
                switch (w)
                {
                    case 0:
                        return "N";
                    case 1:
                        return "P";
                    case 2:
                        return "Q";
                    case 3:
                        return "R";
                    case 4:
                        return "S";
                    case 5:
                        return "T";
                    case 6:
                        return "U";
                    case 7:
                        return "V";
                    case 8:
                        return "W";
                    case 9:
                        return "X";
                    default:
                        return "";
                }
            }
            else
            {
                var a = -lat;
                int e = (int)Math.Floor(a / 8);
                switch (e)
                {
                    case 0:
                        return "M";
                    case 1:
                        return "L";
                    case 2:
                        return "K";
                    case 3:
                        return "J";
                    case 4:
                        return "H";
                    case 5:
                        return "G";
                    case 6:
                        return "F";
                    case 7:
                        return "E";
                    case 8:
                        return "D";
                    case 9:
                        return "C";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// Exit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void SafetyZone_Load(object sender, EventArgs e)
        {
            try
            {
                // The form grows one pixel at a time until buttonOk ends at least 50 px above the
                // bottom and 30 px inside the right edge; e.g. a button bottom of 470 stops the
                // loop at a height of 520.
                while (this.buttonOk.Location.Y + this.buttonOk.Size.Height > this.Size.Height - 50)
                {
                    this.Size = new Size(this.Size.Width, this.Size.Height + 1);
                }
                while (this.buttonOk.Location.X + this.buttonOk.Size.Width > this.Size.Width - 30)
                {
                    this.Size = new Size(this.Size.Width + 1, this.Size.Height);
                }
                // Anchors are set only after the growth loops, so the growth itself does not move
                // the controls; later resizes keep the bottom row attached to the bottom edge and
                // stretch the map.
                label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                circularProgress1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonCalculate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                integerInput1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                integerInput2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

                buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Map.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;

            }
            catch
            {

            }
        }
        /// <summary>
        /// Both layers are created here once the map is ready, so drawing or searching before this
        /// event has no layer to use.
        /// </summary>
        private async void Map_MapInitialized(object sender, MapInitializedEventArgs e)
        {
            ///Create Layer and feature

            await Map.SetMapTypeIdAsync(Calvobex.GoogleMap.EMapTypeId.Hybrid);


            //Draw clearance
            layerClearanceZone = await Map.FeatureLayerCollection.AddPolylineLayerAsync(layersNames[0]);
            // Zone lines stay read-only, so the user cannot drag or edit the drawn outline.
            await layerClearanceZone.SetZIndexAsync(1);
            await layerClearanceZone.SetDraggableAsync(false);
            await layerClearanceZone.SetEditableAsync(false);

            //Search results
            searchLayer = await Map.FeatureLayerCollection.AddBubblePinLayerAsync("SearchLayer");
            // The search layer gets the higher z-index, so a pin is stacked above the zone lines.
            await searchLayer.SetZIndexAsync(2);
            await searchLayer.SetDraggableAsync(false);
        }
    }
}
