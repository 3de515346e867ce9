/*
 * A dashboard control that lists vibration projects, their measurement points, blasts and measured
 * readings in four grids, next to a map of the points and blasts. Data is fetched through
 * MainMelbemex on BackgroundWorker threads, and each worker's completion handler rebinds the grids
 * on the UI thread. The first load comes from Load and the reload button, later ones from a
 * project row change. The checkboxes in column 0 of the point and blast grids filter the readings
 * grid and the map through fillEvents and the fill*Map methods. Checked readings can be sent to
 * the host's attenuation options, and a reading's waveform can be opened in an external viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using WinFormsGraphicsDevice.Properties;

using System.Diagnostics;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Events;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Melbemex;

namespace WinFormsGraphicsDevice.Melbemex
{
    public partial class MelbemexDash : UserControl
    {
        #region class variables
        
        /// <summary>
        /// Host window, reached for the ribbon state, the vibration options, the terrain's
        /// boreholes and as dialog owner; each MainMelbemex is built from it.
        /// </summary>
        private Main Main;
        private opitProjectsClass ixlelixProjectsClass;
        /// <summary>
        /// Project list returned by the server. Its features are indexed by the projects grid's row
        /// index, so the grid rows must stay in the same order as features.
        /// </summary>
        private melbemexProjectClass melbemexProjectClass;
        /// <summary>
        /// Points of the current project, cut down after loading to those with at least one
        /// reading. Row i of the points grid is bound to element i, and the click handlers rely on
        /// that one-to-one index.
        /// </summary>
        public List<MeasurementPoints> MeasurementPointsList;
        /// <summary>
        /// Every reading of the current project. fillEvents always starts from this list, so
        /// filters never lose readings for good.
        /// </summary>
        private List<MeasurementValues> MeasurementValuesList;
        /// <summary>
        /// The filtered readings bound to the readings grid. It starts as the same list object as
        /// MeasurementValuesList and is later replaced by filtered copies that still hold the same
        /// reading objects, so MIC and Selected written through either list land on shared objects.
        /// </summary>
        private List<MeasurementValues> MeasurementValuesListDatasource;
        /// <summary>
        /// Blasts of the current project that are linked to at least one loaded reading, with a "NO
        /// BLAST" row of Id -1 put in front when some reading has no linked blast.
        /// </summary>
        public List<MeasurementBlasts> MeasurementBlastsList;
        /// <summary>
        /// False while a full load is in flight. The project grid's SelectionChanged handler
        /// ignores events until the first load has finished binding.
        /// </summary>
        private bool validProjectClick;
        /// <summary>
        /// Row index of the chosen project, written on the UI thread before the worker starts and
        /// read by its DoWork to pick the project in melbemexProjectClass.features.
        /// </summary>
        private int indexSelection;

        #region Map

        private List<markerAndId> pointsMap = new List<markerAndId>();
        private List<markerAndId> blastsMap = new List<markerAndId>();
        private markerAndId selectedPointMap;
        private markerAndId selectedBlastMap;
        #endregion
        #region wave analysis
        /// <summary>
        /// Reading whose waveform is being fetched. It is set before the worker starts and read by
        /// Background_DoWork.
        /// </summary>
        private MeasurementValues selectedValue;
        /// <summary>
        /// Charges returned for blasts that have a WeldeTixId but no Qsam, looked up by matching
        /// the blast field to WeldeTixId. It is replaced with an empty micClass when no blast needs
        /// a lookup, so List can be searched in either case.
        /// </summary>
        private micClass getMic;
        /// <summary>
        /// Raw text of the last fetched waveform. It is reset to empty at the start of each fetch,
        /// so a failed fetch never leaves the previous reading's data.
        /// </summary>
        private string wave = "";
        private int index;
        /// <summary>
        /// Progress indicator passed in by the caller. It is disposed once the map reports it is
        /// initialized.
        /// </summary>
        private circularProgressMelbemex circularProgressMelbemex;
        /// <summary>
        /// MIC value of the cell that was just entered. DataError writes it back when an edit
        /// cannot be stored.
        /// </summary>
        private double backupMic;
        #endregion

        #endregion

        #region map variables
        /// <summary>
        /// Map control created in code and docked into panel1. Every map method checks
        /// IsMapInitialized first, because the layers below only exist after its MapInitialized
        /// event.
        /// </summary>
        public Calvobex.GoogleMap.Map Map;
        /// <summary>
        /// Four marker layers, created in Map_MapInitialized1 with z-index 1 to 4: all checked
        /// points, all checked blasts, the highlighted point, then the highlighted blast on top.
        /// </summary>
        private Calvobex.GoogleMap.FeatureLayers.MarkerLayers.BubblePinLayer layerMarkers;
        private Calvobex.GoogleMap.FeatureLayers.MarkerLayers.BubblePinLayer layerBlast;
        private Calvobex.GoogleMap.FeatureLayers.MarkerLayers.BubblePinLayer layerSelectedPoint;
        private Calvobex.GoogleMap.FeatureLayers.MarkerLayers.BubblePinLayer layerSelectedBlast;
        #endregion

        #region constructor

        /// <summary>
        /// Takes the host and an external progress indicator. The ribbon is disabled for as long as
        /// this control lives, and the Disposed handler turns it back on.
        /// </summary>
        public MelbemexDash(Main Main, circularProgressMelbemex circularProgressMelbemex)
        {
            this.circularProgressMelbemex = circularProgressMelbemex;
            this.Main = Main;
            InitializeComponent();

            // The map is created right after InitializeComponent, because panel1 must exist before
            // the map is added to it.
            initializeMapclass();
            Disposed += MelbemexDash_Disposed;
            Main.setEnableRibbonControl(false);
        }
        #endregion

        #region map functions
        /// <summary>
        /// Creates the map control and docks it to fill panel1. Layer setup and drawing wait for
        /// the MapInitialized event.
        /// </summary>
        private void initializeMapclass()
        {
            Map = new Calvobex.GoogleMap.Map();
            panel1.Controls.Add(Map);
            Map.BorderStyle = BorderStyle.FixedSingle;
            Map.Cursor = Cursors.Arrow;
            Map.Location = new Point(0, 0);
            Map.Name = "Map";
            Map.TabIndex = 0;
            Map.Margin = new Padding(0, 0, 0, 0);
            Map.Name = "Map";
            Map.Size = new Size(100, 100);
            Map.Dock = DockStyle.Fill;
            Map.TabIndex = 89;
            // Nothing is drawn until this event fires. Data that loads earlier is drawn by the
            // fill calls at the end of the handler.
            Map.MapInitialized += Map_MapInitialized1;
        }
        /// <summary>
        /// Runs once the map can take commands. It sets the satellite view at zoom 6, creates the
        /// four marker layers and then draws whatever data has already loaded.
        /// </summary>
        private async void Map_MapInitialized1(object sender, MapInitializedEventArgs e)
        {
            // The progress indicator passed to the constructor is released here, once the map is
            // ready.
            circularProgressMelbemex.disposeIt();

            await Map.SetMapTypeIdAsync(Calvobex.GoogleMap.EMapTypeId.Satellite);
            await Map.SetMapZoomAsync(6);

            // Adds the map to panel1 again and re-docks it after initialization.
            panel1.Controls.Add(Map);
            Map.Dock = DockStyle.Fill;

            // Layers are created in this order with rising z-index, so the selected point and
            // blast draw above the normal markers. Dragging is turned off for all four layers.
            layerMarkers = await Map.FeatureLayerCollection.AddBubblePinLayerAsync("markers");
            await layerMarkers.SetZIndexAsync(1);
            await layerMarkers.SetDraggableAsync(false);
            layerBlast = await Map.FeatureLayerCollection.AddBubblePinLayerAsync("blast");
            await layerBlast.SetZIndexAsync(2);
            await layerBlast.SetDraggableAsync(false);
            layerSelectedPoint = await Map.FeatureLayerCollection.AddBubblePinLayerAsync("selectedPoint");
            await layerSelectedPoint.SetZIndexAsync(3);
            await layerSelectedPoint.SetDraggableAsync(false);
            layerSelectedBlast = await Map.FeatureLayerCollection.AddBubblePinLayerAsync("selectedBlast");
            await layerSelectedBlast.SetZIndexAsync(4);
            await layerSelectedBlast.SetDraggableAsync(false);

            // Draws the lists loaded so far. These are async void methods, so each one starts
            // running without waiting for the one before it to finish.
            fillPointsMap();
            fillBlastsMap();
            fillSelectedBlastMap();
            fillSelectedPointMap();
        }
        #endregion

        #region start
        /// <summary>
        /// Undoes the ribbon disabling done in the constructor. Both close paths, the close button
        /// and the attenuation export, end in Dispose.
        /// </summary>
        private void MelbemexDash_Disposed(object sender, EventArgs e)
        {
            Main.setEnableRibbonControl(true);
        }
        /// <summary>
        /// Starts a full reload on a worker thread: the project list plus the first project's
        /// points, readings, blasts and charges. The panel stays disabled until
        /// BackgroundWorker_RunWorkerCompleted re-enables it.
        /// </summary>
        private void start()
        {
            try
            {
                // Cleared before the bind so that selecting row 0 in the completed handler does
                // not start a second per-project load.
                validProjectClick = false;
                var backgroundWorker = new BackgroundWorker();
                backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                backgroundWorker.DoWork += BackgroundWorker_DoWork;
                // Disables the panel and shows the spinner before the worker starts, so no grid
                // can be clicked while its lists are being replaced.
                enableComponents(false);
                backgroundWorker.RunWorkerAsync();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Worker-thread part of the full load. It touches only fields and never controls, and
        /// swallows any exception, so the completed handler then works with whatever was assigned
        /// before the failure.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MainMelbemex mainMelbemex = new MainMelbemex(this.Main);
                // Runs before getMelbemexProjects, so the project list is read after the sync.
                mainMelbemex.updateSync();
                this.melbemexProjectClass = mainMelbemex.getMelbemexProjects();
                // A null or empty feature list leaves all three lists empty rather than null, so
                // the completed handler can still bind the grids.
                if (melbemexProjectClass.features != null)
                {
                    if (melbemexProjectClass.features.Count > 0)
                    {
                        // The first project is loaded on its own, matching row 0, which the
                        // completed handler selects.
                        MeasurementPointsList = mainMelbemex.getMeasuredPoints(melbemexProjectClass.features.First().Id);
                        MeasurementValuesList = mainMelbemex.getMeasuredValues(melbemexProjectClass.features.First().Id);
                        MeasurementBlastsList = mainMelbemex.getMeasuredBlasts(melbemexProjectClass.features.First().Id);

                        // Charges are requested only for blasts that have a WeldeTixId and no
                        // Qsam; blasts with a Qsam use it directly. Ids are joined with '-', so
                        // ids 12 and 15 are sent as "12-15".
                        if (MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Count() > 0)
                        {
                            var value = MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Select(x => x.WeldeTixId).ToList();
                            getMic = mainMelbemex.getMic(string.Join("-", value.ToArray()), (int)Main.MyVibrationOptions.timeWindow);
                        }
                        else
                        {
                            getMic = new micClass();
                        }
                        // Shares the full list as the grid source. The MIC values written by the
                        // completed handler therefore also land in MeasurementValuesList.
                        MeasurementValuesListDatasource = MeasurementValuesList;
                        mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, true);
                        mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, false);
                    }
                    else
                    {
                        // No projects means three empty lists. getMic and
                        // MeasurementValuesListDatasource are not set on this path.
                        MeasurementPointsList = new List<MeasurementPoints>();
                        MeasurementValuesList = new List<MeasurementValues>();
                        MeasurementBlastsList = new List<MeasurementBlasts>();
                    }
                }
                else
                {
                    MeasurementPointsList = new List<MeasurementPoints>();
                    MeasurementValuesList = new List<MeasurementValues>();
                    MeasurementBlastsList = new List<MeasurementBlasts>();
                }


            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// UI-thread part of the full load. It binds the projects grid, filters and binds points,
        /// works out MIC, binds readings with a viewer image column, adds the "NO BLAST" row and
        /// binds blasts, then redraws the map. Any exception skips the remaining steps, but the
        /// panel is still re-enabled and project clicks are allowed again.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                dataGridViewProjects.DataSource = null;
                // Resetting DataSource to null first makes the grid rebuild its columns from the
                // new list.
                dataGridViewProjects.DataSource = new BindingSource { DataSource = this.melbemexProjectClass.features };
                if (dataGridViewProjects.Columns.Count > 0)
                {
                    // Columns are hidden by position, so these indices depend on the property
                    // order of the bound feature type.
                    dataGridViewProjects.Columns[0].Visible = false;
                    dataGridViewProjects.Columns[1].Visible = false;
                    dataGridViewProjects.Columns[2].Visible = false;
                    dataGridViewProjects.Columns[4].Visible = false;
                    dataGridViewProjects.Columns[6].Visible = false;
                    dataGridViewProjects.Columns[5].HeaderText = "StartDate";
                    dataGridViewProjects.Columns[7].HeaderText = "EndDate";

                    // Marks the first project as selected to match the data DoWork loaded.
                    // validProjectClick is still false here, so SelectionChanged returns at once.
                    if (dataGridViewProjects.Rows.Count > 0)
                    {
                        dataGridViewProjects.Rows[0].Selected = true;
                    }
                    // Keeps points of the first project that have at least one reading, and blasts
                    // of that project whose MeasureValues share an Id with a loaded reading.
                    // Example: readings with MpId 3 and 5 keep only points 3 and 5.
                    MeasurementPointsList = MeasurementPointsList.Where(x => x.PrjId == melbemexProjectClass.features.First().Id && MeasurementValuesList.Any(p => p.MpId == x.Id)).ToList();
                    MeasurementBlastsList = MeasurementBlastsList.Where(x => x.PrjId == melbemexProjectClass.features.First().Id && x.MeasureValues.Any(p => MeasurementValuesList.Any(k => k.Id == p.Id))).ToList();
                }

                dataGridViewMeasurementPoints.DataSource = null;
                dataGridViewMeasurementPoints.DataSource = new BindingSource { DataSource = this.MeasurementPointsList };
                if (dataGridViewMeasurementPoints.Columns.Count > 0)
                {
                    dataGridViewMeasurementPoints.Columns[1].Visible = false;
                    dataGridViewMeasurementPoints.Columns[2].Visible = false;
                    dataGridViewMeasurementPoints.Columns[5].Visible = false;
                    dataGridViewMeasurementPoints.Columns[7].Visible = false;
                    dataGridViewMeasurementPoints.Columns[8].Visible = false;
                    dataGridViewMeasurementPoints.Columns[9].Visible = false;
                    dataGridViewMeasurementPoints.Columns[10].Visible = false;
                    dataGridViewMeasurementPoints.Columns[11].Visible = false;
                }
                // Column 0, the Selected checkbox, is left out here. The loops further down repeat
                // this for every column from 1 up.
                dataGridViewMeasurementPoints.Columns[1].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[2].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[3].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[4].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[5].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[6].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[7].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[8].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[9].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[11].ReadOnly = true;

                // Clearing first drops the image column added on the previous bind, so the rebind
                // below does not stack a second viewer column.
                dataGridViewMeasurementValues.Columns.Clear();

                // MIC per reading: the linked blast's Qsam if set, otherwise the getMic charge for
                // its WeldeTixId. With neither, MIC keeps its current value. Readings with no
                // linked blast get 0. Only the first blast whose MeasureValues holds the Id
                // counts.
                for (int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                {
                    if (MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        if (blastSelected.Qsam.HasValue)
                        {
                            MeasurementValuesListDatasource[i].MIC = blastSelected.Qsam.Value;
                        }
                        else if (getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                        {
                            MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                        }
                    }
                    else
                    {
                        MeasurementValuesListDatasource[i].MIC = 0;
                    }
                }

                // Bound to the readings after MIC is set, so the grid shows the computed charges
                // straight away.
                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource { DataSource = this.MeasurementValuesListDatasource };
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }

                // Viewer column, appended after the bound columns. CellContentClick treats column
                // 11 as this column, which holds only while the readings type binds exactly 11
                // columns.
                var buttonColumn = new DataGridViewImageColumn();
                buttonColumn.HeaderText = "";
                buttonColumn.Image = Resources.viewer;
                buttonColumn.Name = "colImages";
                buttonColumn.ImageLayout = DataGridViewImageCellLayout.Stretch;

                DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
                dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = SystemColors.Window;
                dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
                dataGridViewCellStyle2.SelectionBackColor = Color.DarkGray;
                dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;

                buttonColumn.DefaultCellStyle = dataGridViewCellStyle2;
                dataGridViewMeasurementValues.Columns.Add(buttonColumn);
                // Weights for the 11 bound columns plus the viewer column at index 11. Hidden
                // columns get 1, so they take almost no space.
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[0].FillWeight = 5;
                    dataGridViewMeasurementValues.Columns[1].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[2].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[3].FillWeight = 25;
                    dataGridViewMeasurementValues.Columns[4].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[5].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[6].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[7].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[8].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[9].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[10].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[11].FillWeight = 5;
                }

                // The "NO BLAST" row has an empty MeasureValues, so no MIC or blast lookup ever
                // matches it. It is only a filter switch in fillEvents, and it starts checked.
                if (MeasurementValuesListDatasource.Any(x => !MeasurementBlastsList.Any(p => p.MeasureValues.Any(k => k.Id == x.Id))))
                {
                    var newList = new List<MeasurementBlasts>();
                    newList.Add(new MeasurementBlasts() { Name = "NO BLAST", Id = -1, Selected = true, MeasureValues = new List<MeasurementValues>() });
                    newList.AddRange(MeasurementBlastsList);
                    MeasurementBlastsList = newList;
                }
                dataGridViewBlasts.DataSource = null;
                dataGridViewBlasts.DataSource = new BindingSource { DataSource = this.MeasurementBlastsList };
                if (dataGridViewBlasts.Columns.Count > 0)
                {
                    dataGridViewBlasts.Columns[1].Visible = false;
                    dataGridViewBlasts.Columns[2].Visible = false;
                    dataGridViewBlasts.Columns[5].Visible = false;
                    dataGridViewBlasts.Columns[7].Visible = false;
                    dataGridViewBlasts.Columns[8].Visible = false;
                    dataGridViewBlasts.Columns[9].Visible = false;
                    dataGridViewBlasts.Columns[10].Visible = false;
                    dataGridViewBlasts.Columns[11].Visible = false;
                    dataGridViewBlasts.Columns[12].Visible = false;
                    dataGridViewBlasts.Columns[13].Visible = false;
                    dataGridViewBlasts.Columns[14].Visible = false;
                    dataGridViewBlasts.Columns[0].ReadOnly = false;
                }
                // Column 10 holds MIC. It is the only readings column left editable, and
                // CellEnter, DataError and CellEndEdit handle edits to it.
                dataGridViewMeasurementValues.Columns[10].ReadOnly = false;

                // Every column except the checkbox column is made read-only in both grids,
                // whatever its count.
                for (int i = 1; i < dataGridViewMeasurementPoints.Columns.Count; i++)
                {
                    dataGridViewMeasurementPoints.Columns[i].ReadOnly = true;
                }
                for (int i = 1; i < dataGridViewBlasts.Columns.Count; i++)
                {
                    dataGridViewBlasts.Columns[i].ReadOnly = true;
                }

                // The panel is enabled before the map calls, since those are async void and return
                // at their first await.
                enableComponents(true);

                fillPointsMap();
                fillBlastsMap();
                setCenter();
                // From here on, a project row change starts a per-project load.
                validProjectClick = true;
            }
            catch (Exception)
            {
                // A failed bind still unlocks the panel and allows project clicks, so the user can
                // retry with the reload button.
                enableComponents(true);
                validProjectClick = true;
            }
        }

        /// <summary>
        /// true enables the panel and hides and stops the spinner; false does the reverse. Every
        /// background job calls it with false before starting and with true when done.
        /// </summary>
        private void enableComponents(bool value)
        {
            panel.Enabled = value;
            circularProgress1.Visible = !value;
            circularProgress1.IsRunning = !value;
        }
        /// <summary>
        /// Reload button: runs the full load again, including the sync and the project list.
        /// </summary>
        private void buttonData_Click(object sender, EventArgs e)
        {
            start();
        }
        /// <summary>
        /// Resets the anchors of the main controls, then starts the first load. A failure in the
        /// anchor code is ignored and the load still runs.
        /// </summary>
        private void MelbemexDash_Load(object sender, EventArgs e)
        {

            try
            {
                labelWebProject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                dataGridViewMeasurementValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

                Map.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                buttonX1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonData.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttonX3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            }
            catch
            {

            }

            // Called outside the try, so the data load runs even when anchoring throws.
            start();
        }

        #endregion
        #region project / measurement points
        /// <summary>
        /// Loads points, readings, blasts and charges for the newly selected project on a worker
        /// thread. It does nothing while a full load is in flight, and nothing when no row is
        /// selected.
        /// </summary>
        private void dataGridViewProjects_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!validProjectClick)
                {
                    return;
                }

                if (dataGridViewProjects.SelectedRows.Count > 0)
                {
                    // Saved to a field for DoWork to use. The grid is not read from the worker
                    // thread here.
                    indexSelection = dataGridViewProjects.SelectedRows[0].Index;
                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.RunWorkerCompleted += BackgroundMountMeasurementPoints_RunWorkerCompleted;
                    backgroundWorker.DoWork += BackgroundMountMeasurementPoints_DoWork;
                    enableComponents(false);
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Worker-thread fetch for the project at indexSelection. It is the same sequence as the
        /// full load minus the sync and the project list, and any exception is swallowed.
        /// </summary>
        private void BackgroundMountMeasurementPoints_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MainMelbemex mainMelbemex = new MainMelbemex(this.Main);
                MeasurementPointsList = mainMelbemex.getMeasuredPoints(melbemexProjectClass.features[indexSelection].Id);
                MeasurementValuesList = mainMelbemex.getMeasuredValues(melbemexProjectClass.features[indexSelection].Id);
                MeasurementBlastsList = mainMelbemex.getMeasuredBlasts(melbemexProjectClass.features[indexSelection].Id);
                if (MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Count() > 0)
                {
                    var value = MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Select(x => x.WeldeTixId).ToList();
                    getMic = mainMelbemex.getMic(string.Join("-", value.ToArray()), (int)Main.MyVibrationOptions.timeWindow);
                }
                else
                {
                    getMic = new micClass();
                }
                MeasurementValuesListDatasource = MeasurementValuesList;
                mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, true);
                mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, false);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// UI-thread part of a project change. Its steps match the full load's completed handler
        /// except that the projects grid is left alone and the highlight layers are cleared. It
        /// runs inside the same catch that re-enables the panel.
        /// </summary>
        private void BackgroundMountMeasurementPoints_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Same filter as the full load, keyed by the chosen project's Id instead of the
                // first one.
                MeasurementPointsList = MeasurementPointsList.Where(x => x.PrjId == melbemexProjectClass.features[indexSelection].Id && MeasurementValuesList.Any(p => p.MpId == x.Id)).ToList();
                MeasurementBlastsList = MeasurementBlastsList.Where(x => x.PrjId == melbemexProjectClass.features[indexSelection].Id && x.MeasureValues.Any(p => MeasurementValuesList.Any(k => k.Id == p.Id))).ToList();

                dataGridViewMeasurementPoints.DataSource = null;
                dataGridViewMeasurementPoints.DataSource = new BindingSource { DataSource = this.MeasurementPointsList };
                if (dataGridViewMeasurementPoints.Columns.Count > 0)
                {
                    dataGridViewMeasurementPoints.Columns[1].Visible = false;
                    dataGridViewMeasurementPoints.Columns[2].Visible = false;
                    dataGridViewMeasurementPoints.Columns[5].Visible = false;
                    dataGridViewMeasurementPoints.Columns[7].Visible = false;
                    dataGridViewMeasurementPoints.Columns[8].Visible = false;
                    dataGridViewMeasurementPoints.Columns[9].Visible = false;
                    dataGridViewMeasurementPoints.Columns[10].Visible = false;
                    dataGridViewMeasurementPoints.Columns[11].Visible = false;
                }
                dataGridViewMeasurementPoints.Columns[1].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[2].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[3].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[4].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[5].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[6].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[7].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[8].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[9].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[11].ReadOnly = true;

                dataGridViewMeasurementValues.Columns.Clear();

                for (int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                {
                    if (MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        if (blastSelected.Qsam.HasValue)
                        {
                            MeasurementValuesListDatasource[i].MIC = blastSelected.Qsam.Value;
                        }
                        else if (getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                        {
                            MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                        }
                    }
                    else
                    {
                        MeasurementValuesListDatasource[i].MIC = 0;
                    }
                }

                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource { DataSource = this.MeasurementValuesListDatasource };
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }

                var buttonColumn = new DataGridViewImageColumn();
                buttonColumn.HeaderText = "";
                buttonColumn.Image = Resources.viewer;
                buttonColumn.Name = "colImages";
                buttonColumn.ImageLayout = DataGridViewImageCellLayout.Stretch;

                DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
                dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = SystemColors.Window;
                dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
                dataGridViewCellStyle2.SelectionBackColor = Color.DarkGray;
                dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;

                buttonColumn.DefaultCellStyle = dataGridViewCellStyle2;
                dataGridViewMeasurementValues.Columns.Add(buttonColumn);
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[0].FillWeight = 5;
                    dataGridViewMeasurementValues.Columns[1].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[2].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[3].FillWeight = 25;
                    dataGridViewMeasurementValues.Columns[4].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[5].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[6].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[7].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[8].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[9].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[10].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[11].FillWeight = 5;
                }
                dataGridViewMeasurementValues.Columns[10].ReadOnly = false;
                // A "NO BLAST" row is added only when some reading links to no blast. Example:
                // readings 1, 2 and 3 with blasts covering 1 and 2 give a first row "NO BLAST"
                // followed by the real blasts.
                if (MeasurementValuesListDatasource.Any(x => !MeasurementBlastsList.Any(p => p.MeasureValues.Any(k => k.Id == x.Id))))
                {
                    var newList = new List<MeasurementBlasts>();
                    newList.Add(new MeasurementBlasts() { Name = "NO BLAST", Id = -1, Selected = true, MeasureValues = new List<MeasurementValues>() });
                    newList.AddRange(MeasurementBlastsList);
                    MeasurementBlastsList = newList;
                }
                dataGridViewBlasts.DataSource = null;
                dataGridViewBlasts.DataSource = new BindingSource { DataSource = this.MeasurementBlastsList };
                if (dataGridViewBlasts.Columns.Count > 0)
                {
                    dataGridViewBlasts.Columns[1].Visible = false;
                    dataGridViewBlasts.Columns[2].Visible = false;
                    dataGridViewBlasts.Columns[5].Visible = false;
                    dataGridViewBlasts.Columns[7].Visible = false;
                    dataGridViewBlasts.Columns[8].Visible = false;
                    dataGridViewBlasts.Columns[9].Visible = false;
                    dataGridViewBlasts.Columns[10].Visible = false;
                    dataGridViewBlasts.Columns[11].Visible = false;
                    dataGridViewBlasts.Columns[12].Visible = false;
                    dataGridViewBlasts.Columns[13].Visible = false;
                    dataGridViewBlasts.Columns[14].Visible = false;
                    dataGridViewBlasts.Columns[0].ReadOnly = false;
                }

                for (int i = 1; i < dataGridViewMeasurementPoints.Columns.Count; i++)
                {
                    dataGridViewMeasurementPoints.Columns[i].ReadOnly = true;
                }
                for (int i = 1; i < dataGridViewBlasts.Columns.Count; i++)
                {
                    dataGridViewBlasts.Columns[i].ReadOnly = true;
                }

                // Redraws both marker layers. Both fill methods also empty the two highlight
                // layers.
                fillPointsMap();
                fillBlastsMap();
                // Removes the feature layer named by the stored marker's id, when one is set.
                // Errors are swallowed inside tryRemove.
                if (selectedBlastMap != null)
                {
                    tryRemove(selectedBlastMap.id);
                }
                if (selectedPointMap != null)
                {
                    tryRemove(selectedPointMap.id);
                }
                // Re-centers on the new project's points, or on its blasts if no point has
                // coordinates.
                setCenter();

                enableComponents(true);
            }
            catch (Exception)
            {
                enableComponents(true);
            }
        }
        #endregion

        #region measurement points / blasts
        /// <summary>
        /// Handles clicks in the points grid. The grid is read-only, so a click in column 0 flips
        /// the checkbox by code. Then every row's check state is copied into MeasurementPointsList,
        /// and the readings grid and markers are rebuilt.
        /// </summary>
        private void dataGridViewMeasurementPoints_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                {
                    // Writing Value directly works on a read-only grid. It toggles only on a real
                    // row, not the header, where RowIndex is -1.
                    dataGridViewMeasurementPoints[0, e.RowIndex].Value = !((bool)dataGridViewMeasurementPoints[0, e.RowIndex].Value);
                }

                // Copies by index. Row i must be MeasurementPointsList[i], which holds because the
                // grid is bound to that list.
                for (int i = 0; i < dataGridViewMeasurementPoints.Rows.Count; i++)
                {
                    MeasurementPointsList[i].Selected = ((bool)dataGridViewMeasurementPoints[0, i].Value);
                }
                // fillEvents rebuilds the readings. fillSelectedPointMap then redraws the
                // highlight that fillPointsMap clears.
                fillEvents();
                fillPointsMap();
                fillSelectedPointMap();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Blast-grid version of the points click handler. Toggling the "NO BLAST" row shows or
        /// hides readings that have no blast.
        /// </summary>
        private void dataGridViewBlasts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                {
                    dataGridViewBlasts[0, e.RowIndex].Value = !((bool)dataGridViewBlasts[0, e.RowIndex].Value);
                }
                for (int i = 0; i < dataGridViewBlasts.Rows.Count; i++)
                {
                    // The grid is bound to MeasurementBlastsList, "NO BLAST" row included, so row
                    // i and element i are the same blast.
                    MeasurementBlastsList[i].Selected = ((bool)dataGridViewBlasts[0, i].Value);
                }
                fillEvents();
                fillBlastsMap();
                fillSelectedBlastMap();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Only column 0 clicks are handled. Every reading row's check state is then copied into
        /// MeasurementValuesListDatasource, which buttonX3_Click reads, and nothing is re-filtered
        /// or redrawn.
        /// </summary>
        private void dataGridViewMeasurementValues_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 0)
                {
                    dataGridViewMeasurementValues[0, e.RowIndex].Value = !((bool)dataGridViewMeasurementValues[0, e.RowIndex].Value);
                    for (int i = 0; i < dataGridViewMeasurementValues.Rows.Count; i++)
                    {
                        MeasurementValuesListDatasource[i].Selected = ((bool)dataGridViewMeasurementValues[0, i].Value);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Rebuilds the readings grid from the full list. It drops readings of unchecked points and
        /// of unchecked blasts, works out MIC again, optionally hides MIC values at or below 0,
        /// then rebinds with the viewer column. Called after any check-state change and after a
        /// blast's Qsam is updated.
        /// </summary>
        private void fillEvents()
        {
            try
            {
                // Starting from the full list each time means re-checking a point or blast brings
                // its readings back.
                MeasurementValuesListDatasource = MeasurementValuesList;

                for (int i = 0; i < MeasurementPointsList.Count; i++)
                {
                    if (!MeasurementPointsList[i].Selected)
                    {
                        // ToList runs each filter at once, while the captured loop variable i
                        // still points at this point.
                        MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => x.MpId != MeasurementPointsList[i].Id).ToList();
                    }
                }
                for (int i = 0; i < MeasurementBlastsList.Count; i++)
                {
                    // The "NO BLAST" row, Id -1, filters the other way round. When it is
                    // unchecked, only readings linked to some blast stay; real blasts remove their
                    // own readings when unchecked.
                    if (MeasurementBlastsList[i].Id == -1)
                    {
                        if (!MeasurementBlastsList[i].Selected)
                        {
                            MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => MeasurementBlastsList.Any(p => p.MeasureValues.Any(k => k.Id == x.Id))).ToList();
                        }
                    }
                    else
                    {
                        if (!MeasurementBlastsList[i].Selected)
                        {
                            // Example: blast 7 is unchecked and its MeasureValues hold readings 10
                            // and 11, so both leave the grid even if their point is checked.
                            MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => !MeasurementBlastsList[i].MeasureValues.Any(p => p.Id == x.Id)).ToList();
                        }
                    }
                }

                // Also drops the old viewer column before the rebind below adds a new one.
                dataGridViewMeasurementValues.Columns.Clear();

                for (int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                {
                    if (MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        if (blastSelected.Qsam.HasValue)
                        {
                            MeasurementValuesListDatasource[i].MIC = blastSelected.Qsam.Value;
                        }
                        else if (getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                        {
                            MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                        }
                    }
                    else
                    {
                        MeasurementValuesListDatasource[i].MIC = 0;
                    }
                }
                // Applied after MIC is set, so it sees charges from Qsam or getMic. Readings with
                // no blast always have MIC 0, so they always hide here.
                if (checkBoxHideNullValues.Checked)
                {
                    MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => x.MIC > 0).ToList();
                }

                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource { DataSource = this.MeasurementValuesListDatasource };
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }

                var buttonColumn = new DataGridViewImageColumn();
                buttonColumn.HeaderText = "";
                buttonColumn.Image = Resources.viewer;
                buttonColumn.Name = "colImages";
                buttonColumn.ImageLayout = DataGridViewImageCellLayout.Stretch;

                DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
                dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = SystemColors.Window;
                dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
                dataGridViewCellStyle2.SelectionBackColor = Color.DarkGray;
                dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;

                buttonColumn.DefaultCellStyle = dataGridViewCellStyle2;
                dataGridViewMeasurementValues.Columns.Add(buttonColumn);
                if (dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[0].FillWeight = 5;
                    dataGridViewMeasurementValues.Columns[1].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[2].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[3].FillWeight = 25;
                    dataGridViewMeasurementValues.Columns[4].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[5].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[6].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[7].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[8].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[9].FillWeight = 1;
                    dataGridViewMeasurementValues.Columns[10].FillWeight = 15;
                    dataGridViewMeasurementValues.Columns[11].FillWeight = 5;
                }

                // Column 0 of the points grid is left writable. The other columns are locked again
                // after each readings rebind.
                dataGridViewMeasurementPoints.Columns[1].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[2].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[3].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[4].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[5].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[6].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[7].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[8].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[9].ReadOnly = true;
                dataGridViewMeasurementPoints.Columns[11].ReadOnly = true;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// "All" box for points: sets every row's checkbox and list flag to its state, then
        /// refilters readings and redraws the point markers.
        /// </summary>
        private void checkBoxPoints_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dataGridViewMeasurementPoints.Rows.Count; i++)
                {
                    dataGridViewMeasurementPoints[0, i].Value = checkBoxPoints.Checked;
                    MeasurementPointsList[i].Selected = checkBoxPoints.Checked;
                }
                fillEvents();
                fillPointsMap();
                fillSelectedPointMap();
            }
            catch
            {

            }
        }

        /// <summary>
        /// "All" box for blasts, the "NO BLAST" row included. Unchecking it empties the readings
        /// grid, since every reading is either linked or unlinked.
        /// </summary>
        private void checkBoxBlasts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dataGridViewBlasts.Rows.Count; i++)
                {
                    dataGridViewBlasts[0, i].Value = checkBoxBlasts.Checked;
                    MeasurementBlastsList[i].Selected = checkBoxBlasts.Checked;
                }
                fillEvents();
                fillBlastsMap();
                fillSelectedBlastMap();
            }
            catch
            {

            }
        }

        /// <summary>
        /// "All" box for readings: sets Selected on every shown reading. No refilter is needed,
        /// because Selected only feeds buttonX3_Click.
        /// </summary>
        private void checkBoxValues_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dataGridViewMeasurementValues.Rows.Count; i++)
                {
                    dataGridViewMeasurementValues[0, i].Value = checkBoxValues.Checked;
                    MeasurementValuesListDatasource[i].Selected = checkBoxValues.Checked;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sends the checked readings to the host's attenuation options as VibrationInfo entries
        /// and closes this control. Only entries with a point, a linked blast, coordinates on both
        /// and a known charge are sent; with none, a message is shown and nothing changes.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                List<VibrationInfo> list = new List<VibrationInfo>();

                // Only the readings now in the grid are considered, so readings hidden by a filter
                // are skipped even if they were checked earlier.
                for (int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                {
                    if (MeasurementValuesListDatasource[i].Selected)
                    {
                        // The reading's point must still be in MeasurementPointsList; points
                        // without readings were filtered out during loading.
                        if (MeasurementPointsList.Any(x => x.Id == MeasurementValuesListDatasource[i].MpId))
                        {

                            MeasurementPoints point = MeasurementPointsList.First(x => x.Id == MeasurementValuesListDatasource[i].MpId);

                            if (MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                            {

                                // A reading listed under several blasts uses the first one in list
                                // order.
                                MeasurementBlasts blast = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));

                                // The check uses X and Y, but the distance below is computed from
                                // lat and lgt.
                                if (point.X != null && point.Y != null && blast.X != null && blast.Y != null)
                                {
                                    // A reading is kept only when a charge is known: a positive
                                    // Qsam, or a getMic entry for its WeldeTixId. Requiring
                                    // Qsam > 0 keeps a zero charge out of the divisions below.
                                    if (getMic.List.Any(x => x.blast == blast.WeldeTixId) || blast.Qsam > 0)
                                    {

                                        // Distance from the point to its blast, taken from their
                                        // latitude and longitude.
                                        double distance = getDistanceBetweenCoordinates(point.lat.Value, point.lgt.Value, blast.lat.Value, blast.lgt.Value);
                                        // The charge comes from the blast, not from the reading's
                                        // MIC column, so manual MIC edits are not sent. A positive
                                        // Qsam wins; a Qsam of 0 or none falls back to the getMic
                                        // entry.
                                        double mIC = blast.Qsam > 0 ? blast.Qsam.Value : getMic.List.First(x => x.blast == blast.WeldeTixId).mic;
                                        // Only Sum carries the measured speed. Longi, Trans and
                                        // Vert are 0. Example: distance 500 and charge 64 give
                                        // SdSquare 500 / 8 = 62.5 and SdCubic about 500 / 4 = 125.
                                        list.Add(new VibrationInfo()
                                        {
                                            Charge = mIC,
                                            Distance = distance,
                                            IsOutlier = false,
                                            IsValid = true,
                                            Longi = 0,
                                            Sum = MeasurementValuesListDatasource[i].Speed.Value,
                                            Trans = 0,
                                            Vert = 0,
                                            SdCubic = distance / Math.Pow(mIC, 0.3333333),
                                            SdSquare = distance / Math.Sqrt(mIC)

                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // Nothing qualified, so the host's existing list is left as it was.
                if (list.Count == 0)
                {
                    MessageBox.Show("You don't have enought information.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // When the host already holds entries, the user chooses: Yes appends the new ones,
                // No replaces the list.
                if (Main.MyVibrationOptions.ListVibrationInfo.Count > 0)
                {
                    if (MessageBox.Show("You already have seismographs information.\nDo you want use this previous information?\nIf yes, the data will be attached, if not only new data will be used.", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.MyVibrationOptions.ListVibrationInfo.AddRange(list);
                    }
                    else
                    {
                        Main.MyVibrationOptions.ListVibrationInfo = list;
                    }
                }
                else
                {
                    Main.MyVibrationOptions.ListVibrationInfo = list;
                }
                // Sets four button states on the vibration options, clicks through to them, shows
                // the attenuation bar and collapses the host's splitter before this control
                // disposes itself.
                Main.MyVibrationOptions.setButtonsEnabled(new List<bool>() { false, false, false, true });
                Main.MyVibrationOptions.tryClick();
                Main.setAttenuationBar();
                Main.expandableSplitter3.Expanded = false;
                // Disposing raises Disposed, which turns the host ribbon back on.
                Dispose();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines. It returns the central angle in
        /// degrees scaled by the constants below.
        /// </summary>
        private double getDistanceBetweenCoordinates(double lat1, double lon1, double lat2, double lon2)
        {
            // Exact equality is kept out of Acos, where rounding can push the argument just above
            // 1 and give NaN.
            if (lat1 == lat2 && lon1 == lon2)
            {
                return 0;
            }
            else
            {
                // Longitude difference in degrees. It is converted to radians inside the cosine
                // term.
                double theta = lon1 - lon2;
                // Cosine of the central angle between the two coordinates.
                double dist = Math.Sin(deg2rad(lat1)) * Math.Sin(deg2rad(lat2)) + Math.Cos(deg2rad(lat1)) * Math.Cos(deg2rad(lat2)) * Math.Cos(deg2rad(theta));
                dist = Math.Acos(dist);
                dist = rad2deg(dist);
                // Worked number: an arc of 1 degree becomes 1 × 60 × 1.1515 = 69.09, then 69.09 ×
                // 1609.344 ≈ 111,190.
                dist = dist * 60 * 1.1515;
                dist = dist * 1609.344;

                return (dist);
            }
        }

        /// <summary>
        /// Example: 180 degrees gives π, and 90 gives π/2.
        /// </summary>
        private double deg2rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }

        private double rad2deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }
        #endregion

        #region map

        /// <summary>
        /// Redraws a marker for every checked point that has a latitude. It first empties the
        /// point, highlighted-point and highlighted-blast layers, and returns at once if the map is
        /// not ready.
        /// </summary>
        public async void fillPointsMap()
        {
            try
            {
                if (!Map.IsMapInitialized)
                {
                    return;
                }
                // Clearing both highlight layers here means fillSelectedPointMap has to run
                // afterwards to bring a highlight back.
                await layerMarkers.Collection.RemoveAllAsync();
                await layerSelectedPoint.Collection.RemoveAllAsync();
                await layerSelectedBlast.Collection.RemoveAllAsync();
                for (int i = 0; i < MeasurementPointsList.Count; i++)
                {
                    MeasurementPoints p = MeasurementPointsList[i];
                    // Only lat is tested, and lgt.Value is read as well, so a point needs both to
                    // be drawn.
                    if (p.Selected && p.lat.HasValue)
                    {
                        // The layer's style is set again for each drawn point. Points use brown
                        // pins.
                        await layerMarkers.SetDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Brown
                        });
                        await layerMarkers.SetHighlightDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Brown
                        });
                        await layerMarkers.Collection.AddAsync(new BubblePin(p.lat.Value, p.lgt.Value, p.Name, p.Name));
                        // The pin just added is the last item in the collection, so Count - 1
                        // addresses it.
                        await layerMarkers.Collection.SetVisibleAsync(layerMarkers.Collection.Count - 1, true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Blast version of fillPointsMap with green pins. It also empties both highlight layers.
        /// The "NO BLAST" row has no latitude and is never drawn.
        /// </summary>
        public async void fillBlastsMap()
        {
            try
            {
                if (!Map.IsMapInitialized)
                {
                    return;
                }
                await layerBlast.Collection.RemoveAllAsync();
                await layerSelectedPoint.Collection.RemoveAllAsync();
                await layerSelectedBlast.Collection.RemoveAllAsync();
                for (int i = 0; i < MeasurementBlastsList.Count; i++)
                {
                    MeasurementBlasts p = MeasurementBlastsList[i];
                    if (p.Selected && p.lat.HasValue)
                    {
                        await layerBlast.SetDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Green
                        });
                        await layerBlast.SetHighlightDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Green
                        });
                        await layerBlast.Collection.AddAsync(new BubblePin(p.lat.Value, p.lgt.Value, p.Name, p.Name));
                        await layerBlast.Collection.SetVisibleAsync(layerBlast.Collection.Count - 1, true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Draws a pink pin for the point in the selected grid row, if it has a latitude and is
        /// checked. Both highlight layers are emptied first, so only one highlight shows at a time.
        /// </summary>
        public async void fillSelectedPointMap()
        {
            try
            {
                if (!Map.IsMapInitialized)
                {
                    return;
                }
                await layerSelectedPoint.Collection.RemoveAllAsync();
                await layerSelectedBlast.Collection.RemoveAllAsync();
                if (dataGridViewMeasurementPoints.SelectedRows.Count > 0)
                {
                    // The grid row index is used as a list index, which holds because the grid is
                    // bound to this list.
                    MeasurementPoints selectedMP = MeasurementPointsList[dataGridViewMeasurementPoints.SelectedRows[0].Index];
                    if (selectedMP.lat.HasValue && selectedMP.Selected)
                    {
                        await layerSelectedPoint.SetDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Pink
                        });
                        await layerSelectedPoint.SetHighlightDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Pink
                        });
                        await layerSelectedPoint.Collection.AddAsync(new BubblePin(selectedMP.lat.Value, selectedMP.lgt.Value, selectedMP.Name, selectedMP.Name));
                        await layerSelectedPoint.Collection.SetVisibleAsync(layerSelectedPoint.Collection.Count - 1, true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Blast version of fillSelectedPointMap with a red pin on the top layer. It also empties
        /// the highlighted-point layer.
        /// </summary>
        public async void fillSelectedBlastMap()
        {
            try
            {
                if (!Map.IsMapInitialized)
                {
                    return;
                }
                await layerSelectedPoint.Collection.RemoveAllAsync();
                await layerSelectedBlast.Collection.RemoveAllAsync();
                if (dataGridViewBlasts.SelectedRows.Count > 0)
                {
                    // Selecting the "NO BLAST" row draws nothing, since that row has no latitude.
                    MeasurementBlasts selectedMP = MeasurementBlastsList[dataGridViewBlasts.SelectedRows[0].Index];
                    if (selectedMP.lat.HasValue && selectedMP.Selected)
                    {
                        await layerSelectedBlast.SetDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Red
                        });
                        await layerSelectedBlast.SetHighlightDisplaySettingsAsync(new BubblePinDisplaySettings
                        {
                            TextColor = CalvobexColor.Black,
                            FillColor = CalvobexColor.Red
                        });
                        await layerSelectedBlast.Collection.AddAsync(new BubblePin(selectedMP.lat.Value, selectedMP.lgt.Value, selectedMP.Name, selectedMP.Name));
                        await layerSelectedBlast.Collection.SetVisibleAsync(layerSelectedBlast.Collection.Count - 1, true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes the map feature layer with the given name. Any failure is ignored.
        /// </summary>
        public async void tryRemove(string layer)
        {
            try
            {
                await Map.FeatureLayerCollection.RemoveAsync(layer);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Centers the map at zoom 5 on the mean coordinate of the points that have one, or of the
        /// blasts when no point has one. Example: points at latitude 10 and 20 center on 15.
        /// </summary>
        public async void setCenter()
        {
            try
            {
                if (!Map.IsMapInitialized)
                {
                    return;
                }
                // All points count, checked or not, so the view covers the whole project.
                if (MeasurementPointsList.Any(x => x.lat != null))
                {
                    double centerx = MeasurementPointsList.Where(x => x.lgt != null).Average(x => x.lgt).Value;
                    double centery = MeasurementPointsList.Where(x => x.lat != null).Average(x => x.lat).Value;
                    await Map.SetMapZoomAsync(5);
                    LatLng l = new LatLng(centery, centerx);
                    await Map.SetMapCenterAsync(l.Lat, l.Lng);
                }
                else if (MeasurementBlastsList.Any(x => x.lat != null))
                {
                    // Both branches pass the mean latitude first and the mean longitude second.
                    double centery = MeasurementBlastsList.Where(x => x.lgt != null).Average(x => x.lgt).Value;
                    double centerx = MeasurementBlastsList.Where(x => x.lat != null).Average(x => x.lat).Value;
                    await Map.SetMapZoomAsync(5);
                    LatLng l = new LatLng(centerx, centery);
                    await Map.SetMapCenterAsync(l.Lat, l.Lng);
                }
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// A click on the viewer image in column 11 fetches that reading's waveform on a worker
        /// thread. The panel is disabled until Background_RunWorkerCompleted has handled the
        /// result.
        /// </summary>
        private void dataGridViewMeasurementValues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 11 && e.RowIndex >= 0)
                {
                    // The reading is taken from the selected row, not from e.RowIndex. Its index
                    // matches MeasurementValuesListDatasource because the grid is bound to it.
                    selectedValue = MeasurementValuesListDatasource[dataGridViewMeasurementValues.SelectedRows[0].Index];

                    var backgroundWorker = new BackgroundWorker();
                    backgroundWorker.RunWorkerCompleted += Background_RunWorkerCompleted;
                    backgroundWorker.DoWork += Background_DoWork;

                    enableComponents(false);
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Worker-thread fetch of one reading's waveform text, for the project and reading chosen
        /// in the grids. Any failure leaves wave empty.
        /// </summary>
        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            wave = "";
            index = 1;
            try
            {
                MainMelbemex mv = new MainMelbemex(Main);
                // Takes the project from the projects grid's current selection.
                wave = mv.getBase64Data(melbemexProjectClass.features[dataGridViewProjects.SelectedRows[0].Index].Id, selectedValue.Id);
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Chooses a parser by the content of the text, then either offers to save the raw text
        /// when it has no data or fails to parse, or writes it as JSON to a temp folder and starts
        /// the external viewer. The panel is re-enabled at the end.
        /// </summary>
        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                // Text containing "Channel1Active" is read as the three-channel Wave_2 format;
                // anything else is read as Wave.
                if (!wave.Contains("Channel1Active"))
                {
                    Wave w = Wave.readString(wave);
                    // Any status other than "ok" offers to export the raw text for checking.
                    if (w.status == "ok")
                    {
                        // A parse with no transient samples offers the same export instead of
                        // opening the viewer.
                        if (w.data_Transient.Count == 0)
                        {
                            if (MessageBox.Show("This file doesn't have data.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog();
                                saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    File.WriteAllText(saveFileDialog.FileName, wave);
                                }
                            }
                        }
                        else
                        {
                            // The text "null" stands in when no borehole qualifies, so the file's
                            // part after the semicolon is never empty.
                            string boreholesData = "null";
                            if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0))
                            {
                                // Non-Ghost holes with a firing time of 0 or more, each time
                                // turned from milliseconds to seconds, for example 250 to 0.25.
                                // Spaces are replaced with "P", so the JSON has no spaces in it.
                                boreholesData = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).ToList().Select(x => new { holeNumber = x.Number, time = (double)x.DetonatingTime / 1000, charge = x.getCharge }).ToList()).Replace(" ", "P");
                            }
                            // Only the transient samples are serialized in this format.
                            string jsonData = JsonConvert.SerializeObject(w.data_Transient);
                            // The temp folder sits under the application's startup path and is
                            // created on first use.
                            if (!Directory.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder"))
                            {
                                Directory.CreateDirectory(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            }

                            DirectoryInfo directory = new DirectoryInfo(Application.StartupPath + "\\WaveAnalysis\\tempFolder");

                            // Every earlier file and subfolder is deleted, so the folder holds
                            // only this reading's file.
                            foreach (FileInfo file in directory.GetFiles()) file.Delete();
                            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);

                            // File name: milliseconds since the Unix epoch, rounded to a whole
                            // number.
                            string timestamp = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, 0).ToString();

                            // A file left with this name after clearing is deleted. If that fails,
                            // a message is shown and the method returns before starting the
                            // viewer.
                            if (File.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt"))
                            {
                                try
                                {
                                    File.Delete(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt");
                                }
                                catch
                                {
                                    MessageBox.Show("Error trying open the file.");
                                    return;
                                }
                            }

                            // File content is the samples JSON, a semicolon, then the boreholes
                            // JSON or "null".
                            File.WriteAllText(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt", jsonData + ";" + boreholesData);
                            Process p = new Process();
                            ProcessStartInfo info = new ProcessStartInfo();
                            // The viewer executable lives in the WaveAnalysis folder under the
                            // startup path.
                            info.FileName = System.IO.Path.Combine(Application.StartupPath, "WaveAnalysis", "WaveAnalysis.exe");
                            // Space-separated arguments: the timestamp, a constant token, the
                            // letter B and the timestamp again. The viewer is started and not
                            // waited for.
                            info.Arguments = timestamp + " " + "<WAVE_ANALYSIS_KEY>" + " " + "B" + " " + timestamp;
                            p.StartInfo = info;
                            p.Start();
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("Problems importing the file.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                File.WriteAllText(saveFileDialog.FileName, wave);
                            }
                        }
                    }
                }
                else
                {
                    // Three-channel format; the whole parsed object is passed on, not one sample
                    // list.
                    Wave_2 w = Wave_2.readString(wave);
                    if (w.status == "ok")
                    {
                        // All three channels must be empty for the export offer. Data on any one
                        // channel opens the viewer.
                        if (w.Channel1WaveformData.Count == 0 && w.Channel2WaveformData.Count == 0 && w.Channel3WaveformData.Count == 0)
                        {
                            if (MessageBox.Show("This file doesn't have data.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog();
                                saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    File.WriteAllText(saveFileDialog.FileName, wave);
                                }
                            }
                        }
                        else
                        {
                            string boreholesData = "null";
                            if (Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0))
                            {
                                boreholesData = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).ToList().Select(x => new { holeNumber = x.Number, time = (double)x.DetonatingTime / 1000, charge = x.getCharge }).ToList()).Replace(" ", "P");
                            }
                            // Serializes the whole Wave_2 object, not one of its lists.
                            string jsonData = JsonConvert.SerializeObject(w);
                            if (!Directory.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder"))
                            {
                                Directory.CreateDirectory(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            }

                            DirectoryInfo directory = new DirectoryInfo(Application.StartupPath + "\\WaveAnalysis\\tempFolder");

                            foreach (FileInfo file in directory.GetFiles()) file.Delete();
                            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);

                            string timestamp = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, 0).ToString();

                            if (File.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt"))
                            {
                                try
                                {
                                    File.Delete(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt");
                                }
                                catch
                                {
                                    MessageBox.Show("Error trying open the file.");
                                    return;
                                }
                            }

                            // Here the file holds only the wave JSON. The borehole data goes on
                            // the command line instead.
                            File.WriteAllText(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + timestamp + ".txt", jsonData);

                            Process p = new Process();
                            ProcessStartInfo info = new ProcessStartInfo();
                            info.FileName = System.IO.Path.Combine(Application.StartupPath, "WaveAnalysis", "WaveAnalysis.exe");
                            // First argument is the boreholes JSON or "null"; with its spaces
                            // replaced it stays one argument. Then the token, the letter C and the
                            // timestamp that names the file.
                            info.Arguments = boreholesData + " " + "<WAVE_ANALYSIS_KEY>" + " " + "C" + " " + timestamp;
                            p.StartInfo = info;
                            p.Start();
                        }
                    }
                    else
                    {
                        if (MessageBox.Show("Problems importing the file.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            SaveFileDialog saveFileDialog = new SaveFileDialog();
                            saveFileDialog.Filter = "Text files (*.txt)|*.txt";
                            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                File.WriteAllText(saveFileDialog.FileName, wave);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            // Also reached after a swallowed exception, so a failed parse or launch does not leave
            // the panel locked.
            enableComponents(true);
        }

        /// <summary>
        /// Close button: disposing raises Disposed, which turns the ribbon back on.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Sets the cell colors again on every paint, overriding the designer styles: black on
        /// white, with white text on dark gray when selected.
        /// </summary>
        private void dataGridViewProjects_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                dataGridViewProjects.DefaultCellStyle.ForeColor = Color.Black;
                dataGridViewProjects.DefaultCellStyle.BackColor = Color.White;
                dataGridViewProjects.DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                dataGridViewProjects.DefaultCellStyle.SelectionForeColor = Color.White;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same color reset for the points grid.
        /// </summary>
        private void dataGridViewMeasurementPoints_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                dataGridViewMeasurementPoints.DefaultCellStyle.ForeColor = Color.Black;
                dataGridViewMeasurementPoints.DefaultCellStyle.BackColor = Color.White;
                dataGridViewMeasurementPoints.DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                dataGridViewMeasurementPoints.DefaultCellStyle.SelectionForeColor = Color.White;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same color reset for the blasts grid.
        /// </summary>
        private void dataGridViewBlasts_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                dataGridViewBlasts.DefaultCellStyle.ForeColor = Color.Black;
                dataGridViewBlasts.DefaultCellStyle.BackColor = Color.White;
                dataGridViewBlasts.DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                dataGridViewBlasts.DefaultCellStyle.SelectionForeColor = Color.White;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same color reset for the readings grid.
        /// </summary>
        private void dataGridViewMeasurementValues_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                dataGridViewMeasurementValues.DefaultCellStyle.ForeColor = Color.Black;
                dataGridViewMeasurementValues.DefaultCellStyle.BackColor = Color.White;
                dataGridViewMeasurementValues.DefaultCellStyle.SelectionBackColor = Color.DarkGray;
                dataGridViewMeasurementValues.DefaultCellStyle.SelectionForeColor = Color.White;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the AddNewStructures dialog, owned by the host, only when at least one checked
        /// point or blast has a latitude. The dialog gets this control, whose point and blast lists
        /// are public.
        /// </summary>
        private void buttonCreateStructure_Click(object sender, EventArgs e)
        {
            try
            {
                if (MeasurementPointsList.Any(x => x.lat.HasValue && x.Selected) || MeasurementBlastsList.Any(x => x.lat.HasValue && x.Selected))
                {
                    AddNewStructures newStructures = new AddNewStructures(this, Main);
                    newStructures.ShowDialog(Main);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Rebuilds the readings grid so the MIC &gt; 0 filter in fillEvents is applied or lifted.
        /// </summary>
        private void checkBoxHideNullValues_CheckedChanged(object sender, EventArgs e)
        {
            fillEvents();
        }

        /// <summary>
        /// Saves the MIC cell's value on entry, so DataError has a value to restore.
        /// </summary>
        private void dataGridViewMeasurementValues_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 10 && e.RowIndex >= 0)
                {
                    backupMic = (double)dataGridViewMeasurementValues[10, e.RowIndex].Value;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Column 10 edits that cannot be stored, such as text that is not a number, get the value
        /// saved on cell entry back. Errors in other columns are left to the grid.
        /// </summary>
        private void dataGridViewMeasurementValues_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex == 10)
            {
                dataGridViewMeasurementValues[10, e.RowIndex].Value = backupMic;
            }
        }

        /// <summary>
        /// Copies an edited MIC into both reading lists, using column 1's value to find the reading
        /// by DateTimeOfEvent. fillEvents later works out MIC again, so an edit only lasts for
        /// readings whose blast has neither a Qsam nor a getMic charge.
        /// </summary>
        private void dataGridViewMeasurementValues_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 10)
                {
                    string id = (string)dataGridViewMeasurementValues[1, e.RowIndex].Value;

                    if (MeasurementValuesListDatasource.Any(x => x.DateTimeOfEvent == id))
                    {
                        MeasurementValuesListDatasource.First(x => x.DateTimeOfEvent == id).MIC = (double)dataGridViewMeasurementValues[10, e.RowIndex].Value;
                    }

                    if (MeasurementValuesList.Any(x => x.DateTimeOfEvent == id))
                    {
                        MeasurementValuesList.First(x => x.DateTimeOfEvent == id).MIC = (double)dataGridViewMeasurementValues[10, e.RowIndex].Value;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Double-clicking a reading opens the blast editor for the first blast whose MeasureValues
        /// holds the Id in column 1, or shows a message when no blast is linked.
        /// </summary>
        private void dataGridViewMeasurementValues_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (!MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == (int)dataGridViewMeasurementValues[1, e.RowIndex].Value)))
                {
                    MessageBox.Show("No blast associated.", "message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {

                    MeasurementBlasts m = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == (int)dataGridViewMeasurementValues[1, e.RowIndex].Value));
                    var childNew = new EditMeasurementPointMelbemex(m, Main, this) { Owner = Main };
                    childNew.ShowDialog(this);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Copies only Qsam from the given blast onto the listed blast with the same Id, stopping
        /// at the first match, then calls fillEvents so MIC and the grid reflect the new charge. An
        /// unknown Id changes nothing.
        /// </summary>
        public void updateBlast(MeasurementBlasts blast)
        {
            try
            {
                if (MeasurementBlastsList.Any(x => x.Id == blast.Id))
                {
                    for (int i = 0; i < MeasurementBlastsList.Count; i++)
                    {
                        if (MeasurementBlastsList[i].Id == blast.Id)
                        {
                            MeasurementBlastsList[i].Qsam = blast.Qsam;
                            fillEvents();
                            break;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Fires when the current cell moves into a points cell. It re-syncs check states and
        /// redraws the point markers and highlight, so the pink pin follows the selected row.
        /// </summary>
        private void dataGridViewMeasurementPoints_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same sync as the CellClick handler, raised when the current cell moves within
                // the grid; the toggle itself is left to CellClick.
                for (int i = 0; i < dataGridViewMeasurementPoints.Rows.Count; i++)
                {
                    MeasurementPointsList[i].Selected = ((bool)dataGridViewMeasurementPoints[0, i].Value);
                }
                fillEvents();
                fillPointsMap();
                fillSelectedPointMap();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Blast version: re-syncs check states and redraws the blast markers and red highlight for
        /// the newly current row.
        /// </summary>
        private void dataGridViewBlasts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                for (int i = 0; i < dataGridViewBlasts.Rows.Count; i++)
                {
                    MeasurementBlastsList[i].Selected = ((bool)dataGridViewBlasts[0, i].Value);
                }
                fillEvents();
                fillBlastsMap();
                fillSelectedBlastMap();
            }
            catch (Exception)
            {

            }
        }
    }
}
