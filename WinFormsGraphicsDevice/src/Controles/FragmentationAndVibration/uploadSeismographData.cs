/*
 * Loads a web project's seismograph readings into a grid next to a map, and lets the user add rows
 * from a file, check or uncheck them, save the checked set back to the server, turn them into
 * attenuation-law input, or create monitored structures from them. ListSeismographShow is the
 * shared state: the grid binds to it, paintData draws it as pins, and every button reads its Use
 * flags. LoadSeismographs hands this form to the web-service call, and prepareDataServer,
 * mountServerData and finalizeCircular are the public entry points for filling the grid and
 * unlocking the controls. Painting waits on the map: timer1 and timer2 poll IsMapInitialized, and
 * layerStructures is only assigned once the map's initialized event has run createLayers.
 */
using DevComponents.DotNetBar;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using Vector2 = Microsoft.Xna.Framework.Vector2;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// A tool window with a bound grid on the left and a map on the right. All long work is started
    /// from button handlers, and most handlers swallow exceptions, so failures show up only as
    /// nothing happening.
    /// </summary>
    public class uploadSeismographData : Form
    {
        /// <summary>
        /// Supplies the logged-in user, the web-service client, the vibration options and the
        /// structures-visibility flag used while painting.
        /// </summary>
        private Main Main;
        private WebProject WebProject;
        /// <summary>
        /// Raw rows as received or loaded from a file. Saving to the server rebuilds its payload
        /// from ListSeismographShow, not from this list.
        /// </summary>
        private List<vibrationData> vibrationData = new List<vibrationData>();
        /// <summary>
        /// The grid's data source and the source of every map pin. Sorting replaces this instance
        /// with a new list, so anything holding the old reference stops seeing changes.
        /// </summary>
        private List<seismographShow> listSeismographShow = new List<seismographShow>();
        private List<mapPoint> mapPoints = new List<mapPoint>();
        /// <summary>
        /// One flag for all columns, flipped on every header click. After an ascending sort on one
        /// column, the next click on any column sorts descending.
        /// </summary>
        private bool orderSort = true;
        /// <summary>
        /// Name given to the single pin layer in createLayers.
        /// </summary>
        private List<string> layersNames = new List<string>() { "structures" };
        /// <summary>
        /// Null until createLayers finishes. A paintData call before then throws on the first
        /// await, and its catch leaves the map untouched.
        /// </summary>
        private BallPinLayer layerStructures;
        /// <summary>
        /// Replacing either list does not update the grid. mountServerData must be called to rebind
        /// it.
        /// </summary>
        public List<vibrationData> VibrationDataServer { get => vibrationData; set => vibrationData = value; }
        /// <summary>
        /// Holds the display rows bound to the grid. The setter stores the given list as it is.
        /// </summary>
        public List<seismographShow> ListSeismographShow { get => listSeismographShow; set => listSeismographShow = value; }

        private System.ComponentModel.IContainer components = null;
        private LabelX labelWebProject;
        private DataGridView dataGridView;
        private ButtonX buttonData;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private ButtonX buttonUploadVibrationData;
        private ButtonX buttonX1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private ButtonX buttonSetSeismographs;
        private ButtonX buttonX2;
        private ButtonX buttonX3;
        private ButtonX buttonFilterData;
        private ButtonX buttonCreateStructure;
        /// <summary>
        /// The map control. Painting and recentering wait until its IsMapInitialized reports true.
        /// </summary>
        private Calvobex.GoogleMap.Map Map;

        /// <summary>
        /// Both arguments are stored before InitializeComponent, and LoadSeismographs reads them
        /// immediately afterwards.
        /// </summary>
        public uploadSeismographData(Main Main, WinFormsGraphicsDevice.Class.WebServices.WebProject WebProject)
        {
            // Main must not be null. The constructor uses it for the user check, and
            // LoadSeismographs uses it for the web-service call.
            this.Main = Main;
            this.WebProject = WebProject;

            // Must run before the label is set and before LoadSeismographs, because both use
            // controls that are created here.
            InitializeComponent();
            labelWebProject.Text = this.WebProject.Name;
            // The server request starts while the form is still being built, so the form opens
            // with its controls disabled and the progress ring running.
            LoadSeismographs();

            // The create-structure button stays visible only for one company, matched
            // case-insensitively.
            if (Main.getUsuario().Company.ToLower() != "telsaren")
            {
                buttonCreateStructure.Visible = false;
            }
        }

        /// <summary>
        /// Replaces both lists with the server rows. Every row starts checked and is coloured pink,
        /// which marks it apart from uploaded rows.
        /// </summary>
        public void prepareDataServer(List<vibrationData> data)
        {
            // If data is null, VibrationDataServer has already been set to null when Select
            // throws. The catch then leaves ListSeismographShow holding its previous rows.
            try
            {
                // The caller's list instance is stored, not a copy. A later prepareDataUpload
                // appends into that same list.
                VibrationDataServer = data;
                // The field mapping is easy to misread: lon feeds Long, while longitude feeds Lng,
                // the map coordinate. buttonSetSeismographs maps them back the same way. This
                // method does not rebind the grid.
                ListSeismographShow = data.Select(x => new seismographShow()
                {
                    Label = x.labelName,
                    Lat = x.latitude,
                    Lng = x.longitude,
                    Long = x.lon,
                    Transv = x.tran,
                    Use = true,
                    Vert = x.vert,
                    X = x.x,
                    Y = x.y,
                    Sum = x.sum,
                    acce = x.acceleration,
                    fk = x.fk,
                    freq = x.frequency,
                    v1 = x.v1,
                    Charge = x.charge,
                    Distance = x.distance,
                    color = Color.Pink,
                    CreatedBy = x.createdBy,
                    useValuBasedG = x.useValuBasedG,
                    BlastName = x.blastName
                }).ToList();
            }
            catch { }
        }

        /// <summary>
        /// Appends file rows to what is already loaded rather than replacing it. The new rows are
        /// coloured yellow, and the grid is rebound and the map recentered.
        /// </summary>
        public void prepareDataUpload(List<vibrationData> data)
        {
            try
            {
                // Only the raw list is re-created when missing. ListSeismographShow is assumed to
                // be non-null here.
                if (vibrationData == null)
                {
                    vibrationData = new List<vibrationData>();
                }
                // Duplicates are not filtered. Loading the same file twice gives each row twice,
                // both in the grid and on the map.
                vibrationData.AddRange(data);
                ListSeismographShow.AddRange(data.Select(x => new seismographShow() { Label = x.labelName, Lat = x.latitude, Lng = x.longitude, Long = x.lon, Transv = x.tran, Use = true, Vert = x.vert, X = x.x, Y = x.y, Sum = x.sum, acce = x.acceleration, fk = x.fk, freq = x.frequency, v1 = x.v1, Charge = x.charge, Distance = x.distance, color = Color.Yellow, CreatedBy = x.createdBy, useValuBasedG = x.useValuBasedG, BlastName = x.blastName }).ToList());
                // This is the overload that starts timer1, so the view is zoomed and recentered on
                // all rows, old and new.
                mountServerData();
            }
            catch { }
        }

        /// <summary>
        /// Starts the server request and returns at once. The controls are re-enabled in
        /// finalizeCircular.
        /// </summary>
        public void LoadSeismographs()
        {
            // The ring is shown before the request goes out, and stays up until finalizeCircular
            // hides it.
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            turnOnOff(false);
            // Passing this form lets the web-service layer reach the public methods above once the
            // request has been served.
            Main.WebServices.getSeismographData(WebProject, this);
        }

        /// <summary>
        /// The counterpart of LoadSeismographs and of the save path. It hides the ring and
        /// re-enables every direct child control.
        /// </summary>
        public void finalizeCircular()
        {
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            turnOnOff(true);
        }

        /// <summary>
        /// Setting DataSource to null first makes the grid regenerate its columns from the current
        /// list. Only column 0 stays editable, and columns after index 12 are hidden. timer1 then
        /// waits for the map before painting and recentering.
        /// </summary>
        public void mountServerData()
        {
            try
            {
                // Clearing the source first makes the grid drop its old columns, so the new
                // BindingSource regenerates them from the properties of the current list's items.
                dataGridView.DataSource = null;
                dataGridView.DataSource = new BindingSource() { DataSource = ListSeismographShow };

                // Columns are generated from the row type's public properties, so their indices
                // follow that type's property order.
                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    dataGridView.Columns[a].SortMode = DataGridViewColumnSortMode.Automatic;
                    if (a > 0)
                    {
                        dataGridView.Columns[a].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Columns[a].ReadOnly = false;
                    }
                    // Indices 0 to 12 stay visible. For example, with 20 generated columns, 13 are
                    // shown and 7 are hidden.
                    if (a > 12)
                    {
                        dataGridView.Columns[a].Visible = false;
                    }
                }

                // The grid is refreshed after the column settings so that the current cell
                // reflects them.
                dataGridView.RefreshEdit();
                // If the map is already initialized, the next tick paints at once. Otherwise
                // timer1 keeps ticking until the map is ready.
                timer1.Enabled = true;
            }
            catch { }
        }

        /// <summary>
        /// Despite its name, true starts timer2, which repaints without recentering. false only
        /// rebinds the grid. Unlike the other overload, SortMode is left as generated.
        /// </summary>
        public void mountServerData(bool notSetCenter)
        {
            try
            {
                // Same rebinding as the other overload. It is called after a sort because the sort
                // replaced the list instance.
                dataGridView.DataSource = null;
                dataGridView.DataSource = new BindingSource() { DataSource = ListSeismographShow };

                for (int a = 0; a < dataGridView.Columns.Count; a++)
                {
                    if (a > 0)
                    {
                        dataGridView.Columns[a].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Columns[a].ReadOnly = false;
                    }
                    if (a > 12)
                    {
                        dataGridView.Columns[a].Visible = false;
                    }
                }

                dataGridView.RefreshEdit();
                // Passing false skips the map entirely, which suits a sort, where only the row
                // order changed and the pins are the same.
                if (notSetCenter)
                {
                    timer2.Enabled = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Redraws every row as a pin. The layer is cleared first, so the pin index matches the
        /// loop index used by SetVisibleAsync. Display settings are set again ahead of each row's
        /// pin, and unchecked rows are drawn black. When setCenter is true and the list is empty,
        /// Average throws. The catch then ends the method, leaving the map cleared.
        /// </summary>
        public async void paintData(bool setCenter)
        {
            // Because the method is async void, callers continue without waiting for the pins to
            // be drawn, and any exception ends here.
            try
            {
                // Clearing happens before recentering, so the map is briefly empty while the zoom
                // and center calls are awaited.
                await layerStructures.Collection.RemoveAllAsync();

                if (setCenter)
                {
                    // The zoom is fixed at level 10 whatever the spread of the points.
                    await Map.SetMapZoomAsync(10);
                    // The center is the plain arithmetic mean of the coordinates. For example,
                    // rows at latitude 40 and 42 center the view on 41.
                    LatLng latLng = new LatLng(ListSeismographShow.Average(x => x.Lat), ListSeismographShow.Average(x => x.Lng));
                    await Map.SetMapCenterAsync(latLng.Lat, latLng.Lng);
                }

                // Each pin is added only after the previous row's awaits complete, so pins appear
                // one at a time in list order.
                for (int a = 0; a < ListSeismographShow.Count; a++)
                {
                    seismographShow item = ListSeismographShow[a];
                    // Only R, G and B are passed, so alpha is dropped. Pink becomes 255, 192, 203,
                    // and Yellow becomes 255, 255, 0.
                    await layerStructures.SetDisplaySettingsAsync(new Calvobex.GoogleMap.DisplaySettings.Markers.BallPinDisplaySettings() { TextColor = CalvobexColor.Brown, FillColor = item.Use ? new CalvobexColor(item.color.R, item.color.G, item.color.B) : CalvobexColor.Black });
                    await layerStructures.SetHighlightDisplaySettingsAsync(new Calvobex.GoogleMap.DisplaySettings.Markers.BallPinDisplaySettings() { TextColor = CalvobexColor.Brown, FillColor = item.Use ? new CalvobexColor(item.color.R, item.color.G, item.color.B) : CalvobexColor.Black });
                    // The label serves as both of the pin's text arguments.
                    await layerStructures.Collection.AddAsync(new BallPin(item.Lat, item.Lng, item.Label, item.Label));
                    // Visibility follows Main's structures toggle at paint time, and a later
                    // change to that toggle needs a repaint to take effect.
                    await layerStructures.Collection.SetVisibleAsync(a, Main.GetInstance(null).structuresShow());
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void buttonData_Click(object sender, EventArgs e)
        {
            // Reloads from the server. prepareDataServer replaces both lists, so rows loaded from
            // a file and not yet saved are discarded.
            LoadSeismographs();
        }

        /// <summary>
        /// Only direct children of the form are toggled. Any control of the same type as the
        /// progress ring is skipped, so the ring stays usable while everything else is locked.
        /// </summary>
        private void turnOnOff(bool values)
        {
            // Errors while toggling are swallowed, which may leave some controls in the old state.
            try
            {
                // The map and the grid are direct children, so both are disabled while a request
                // runs.
                foreach (Control item in this.Controls)
                {
                    if (item.GetType() != circularProgress1.GetType())
                    {
                        item.Enabled = values;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The owner is set so that the modal import dialog stays above this window.
        /// </summary>
        private void buttonUploadVibrationData_Click(object sender, EventArgs e)
        {
            // The form is passed in so the dialog can work with this window. ShowDialog blocks
            // until the dialog closes.
            exportVibrationData expStructures = new exportVibrationData(Main, WebProject, this);
            expStructures.Owner = this;
            expStructures.ShowDialog();
        }

        /// <summary>
        /// Polls until the map reports it is initialized, then paints once with recentering and
        /// stops itself.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer keeps firing until the map is ready, so an early mountServerData still
                // ends in a single paint.
                if (Map.IsMapInitialized)
                {
                    paintData(true);
                    // The timer is stopped right after paintData starts, not after it finishes,
                    // because paintData returns at its first await.
                    timer1.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// The edit is committed as soon as the cell turns dirty, so a checkbox toggle reaches the
        /// bound row before the repaint. Otherwise the value would only be committed when the cell
        /// is left.
        /// </summary>
        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The event also fires when the cell turns clean again after the commit, and that
                // second call is skipped by this check.
                if (dataGridView.IsCurrentCellDirty)
                {
                    dataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    // Redraws the pins in place so that a toggled row turns black or regains its
                    // colour without moving the view.
                    paintData(false);
                }
            }
            catch { }
        }

        /// <summary>
        /// Same polling as timer1, but the repaint keeps the current view.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Map.IsMapInitialized)
                {
                    paintData(false);
                    timer2.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the grid back to the server. Checked rows are sent as the list to keep. Unchecked
        /// rows are treated as deletions, and the confirmation text counts them as rows that will
        /// be deleted. The project owner may drop any row. Anyone else may only drop rows they
        /// created themselves.
        /// </summary>
        private void buttonSetSeismographs_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows to send to the server. Checked rows go in first, followed by any unchecked
                // rows the user may not drop.
                List<vibrationData> data = new List<vibrationData>();
                // Holds the unchecked rows until the ownership check below reduces it to the ones
                // that must be kept.
                List<vibrationData> notCreatedByYou = new List<vibrationData>();
                if (ListSeismographShow.Any(x => x.Use))
                {
                    // Rebuilds server rows from the display rows, so edits made to display rows,
                    // such as X shifted by structure creation, are what gets saved.
                    data.AddRange(ListSeismographShow.Where(x => x.Use).Select(x => new vibrationData() { acceleration = x.acce, charge = x.Charge, distance = x.Distance, fk = x.fk, frequency = x.freq, labelName = x.Label, latitude = x.Lat, lon = x.Long, longitude = x.Lng, sum = x.Sum, tran = x.Transv, v1 = x.v1, vert = x.Vert, x = x.X, y = x.Y, createdBy = x.CreatedBy, useValuBasedG = x.useValuBasedG, blastName = x.BlastName }).ToList());
                }
                if (ListSeismographShow.Any(x => !x.Use))
                {
                    notCreatedByYou.AddRange(ListSeismographShow.Where(x => !x.Use).Select(x => new vibrationData() { acceleration = x.acce, charge = x.Charge, distance = x.Distance, fk = x.fk, frequency = x.freq, labelName = x.Label, latitude = x.Lat, lon = x.Long, longitude = x.Lng, sum = x.Sum, tran = x.Transv, v1 = x.v1, vert = x.Vert, x = x.X, y = x.Y, createdBy = x.CreatedBy, useValuBasedG = x.useValuBasedG, blastName = x.BlastName }).ToList());
                    // For the owner, every unchecked row is released for deletion. For anyone
                    // else, the code below leaves notCreatedByYou holding only the unchecked rows
                    // created by another login.
                    if (WebProject.Owner == Main.getUsuario().Login)
                    {
                        notCreatedByYou = new List<vibrationData>();
                    }
                    else
                    {
                        // For example, with login u1 and unchecked rows created by u1, u2 and u3,
                        // this filter leaves the rows of u2 and u3. The next check then finds no
                        // u1 rows.
                        if (notCreatedByYou.Any(x => x.createdBy != Main.getUsuario().Login))
                        {
                            notCreatedByYou = notCreatedByYou.Where(x => x.createdBy != Main.getUsuario().Login).ToList();
                        }
                        if (notCreatedByYou.Any(x => x.createdBy == Main.getUsuario().Login))
                        {
                            notCreatedByYou = notCreatedByYou.Where(x => x.createdBy != Main.getUsuario().Login).ToList();
                        }
                    }
                }


                // Rows the user may not delete are added back to the payload before sending, so
                // they still count toward the total compared against the grid below.
                if (notCreatedByYou.Count > 0)
                {
                    // For example, with 10 rows, 6 checked and 4 unchecked of which 1 belongs to
                    // another login, 7 rows are sent and the prompt below reports 3.
                    data.AddRange(notCreatedByYou);
                    MessageBox.Show("You are trying to delete data that were created by another person.\nOnly the project's owner can do this!\nThe data created by you will be uploaded.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Zero happens only when nothing is checked and nothing was kept back, which is
                // handled in the else branch.
                if (data.Count > 0)
                {
                    // The difference between grid rows and rows sent is the number dropped. For
                    // example, 12 rows with 9 sent prompts "3 rows of lines will be deleted".
                    // Cancel returns before any request is made.
                    if (dataGridView.Rows.Count > data.Count)
                    {
                        // The warning box above may already have been shown, so Cancel here still
                        // follows that warning.
                        if (MessageBox.Show((dataGridView.Rows.Count - data.Count).ToString() + " rows of lines will be deleted.\nConfirm?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // The ring and the locked controls are released by finalizeCircular.
                    circularProgress1.Visible = true;
                    circularProgress1.IsRunning = true;
                    turnOnOff(false);
                    // The controls stay disabled from here until finalizeCircular runs.
                    string jsonData = JsonConvert.SerializeObject(data);
                    // The payload is the full list of rows to keep, so the rows left out are the
                    // ones removed.
                    Main.WebServices.setSeismographData(WebProject, jsonData, this);
                }
                else
                {
                    // With nothing checked and nothing kept back, an empty JSON array is sent
                    // after confirmation. The progress ring is not started.
                    if (dataGridView.Rows.Count > 0)
                    {
                        if (MessageBox.Show(dataGridView.Rows.Count.ToString() + " rows of lines will be deleted.\nConfirm?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    // If the grid is empty there is no prompt, and the empty array is sent
                    // directly. The controls stay enabled on this path.
                    Main.WebServices.setSeismographData(WebProject, "[]", this);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Matching is by generated column name, so renaming a row property breaks its
                // case. A header with no case still rebinds the grid without reordering it.
                switch (dataGridView.Columns[e.ColumnIndex].Name)
                {
                    case "Use":
                        // The flag toggles only in the matched cases, so clicking an unmatched
                        // header leaves the direction as it was.
                        if (orderSort)
                        {
                            // OrderBy is stable, so ties keep their previous order. Ascending on a
                            // bool puts unchecked rows (false) before checked ones.
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Use).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Use).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Label":
                        if (orderSort)
                        {
                            // Default string ordering is culture-sensitive, and null labels sort
                            // first when ascending.
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Label).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Label).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    // Numeric columns sort by value, so a sort by Lat reorders the rows the same
                    // way the map is laid out north to south.
                    case "Lat":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Lat).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Lat).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Lng":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Lng).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Lng).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "X":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.X).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.X).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Y":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Y).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Y).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Transv":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Transv).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Transv).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Long":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Long).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Long).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Vert":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Vert).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Vert).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                    case "Sum":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Sum).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Sum).ToList();
                        }
                        orderSort = !orderSort;
                        break;

                    case "Distance":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Distance).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Distance).ToList();
                        }
                        orderSort = !orderSort;
                        break;

                    case "Charge":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.Charge).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.Charge).ToList();
                        }
                        orderSort = !orderSort;
                        break;

                    // Sorting by creator groups each login's rows together, which helps when
                    // deciding which rows the current user may drop.
                    case "CreatedBy":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.CreatedBy).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.CreatedBy).ToList();
                        }
                        orderSort = !orderSort;
                        break;

                    case "BlastName":
                        if (orderSort)
                        {
                            ListSeismographShow = ListSeismographShow.OrderBy(x => x.BlastName).ToList();
                        }
                        else
                        {
                            ListSeismographShow = ListSeismographShow.OrderByDescending(x => x.BlastName).ToList();
                        }
                        orderSort = !orderSort;
                        break;
                }
                // Sorting replaces the list instance, so the grid must be rebound. With false,
                // timer2 is not started and the map is not repainted.
                mountServerData(false);
            }
            catch { }
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                // Only checked rows feed the attenuation data. If none are checked, the method
                // returns and the window stays open.
                List<VibrationInfo> list = new List<VibrationInfo>();
                List<seismographShow> data = ListSeismographShow.Where(x => x.Use).ToList();
                if (data.Count == 0)
                {
                    return;
                }
                // Scaled distances use distance D and charge Q. With D = 100 and Q = 27, SdCubic ≈
                // 100 / 3 ≈ 33.3 and SdSquare = 100 / 5.196 ≈ 19.2. The exponent 0.3333333 is
                // slightly below 1/3. A charge of 0 gives +Infinity, or NaN when D is also 0.
                for (int a = 0; a < data.Count; a++)
                {
                    // Every entry starts as valid and not an outlier, leaving outlier marking to
                    // whatever reads ListVibrationInfo.
                    list.Add(new VibrationInfo()
                    {
                        Charge = data[a].Charge,
                        Distance = data[a].Distance,
                        IsOutlier = false,
                        IsValid = true,
                        Longi = data[a].Long,
                        Sum = data[a].Sum,
                        Trans = data[a].Transv,
                        Vert = data[a].Vert,
                        SdCubic = data[a].Distance / Math.Pow(data[a].Charge, 0.3333333),
                        SdSquare = data[a].Distance / Math.Sqrt(data[a].Charge)
                    });
                }

                // Yes appends the new rows to the ones already held, and No replaces them. When
                // nothing is held yet, the new list is used without asking.
                if (Main.MyVibrationOptions.ListVibrationInfo.Count > 0)
                {
                    if (MessageBox.Show("You already have seismographs information.\nDo you want use this previous information?\nIf yes, the data will be attached, if not only new data will be used.", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Appending does not check for duplicates, so running this twice with Yes
                        // counts the same rows twice.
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

                // Four flags, all true, enable each of the option panel's buttons now that data
                // exists.
                Main.MyVibrationOptions.setButtonsEnabled(new List<bool>() { true, true, true, true });
                // The options panel is refreshed before this window closes, so the attenuation bar
                // below is set up from the new list.
                Main.MyVibrationOptions.tryClick();
                Main.setAttenuationBar();
                // The splitter is collapsed and then the window closes, which leaves the main view
                // showing the result.
                Main.expandableSplitter3.Expanded = false;
                Close();
            }
            catch { }
        }

        private void buttonFilterData_Click(object sender, EventArgs e)
        {
            filterSeismographData fsd = new filterSeismographData(this);
            fsd.ShowDialog();
        }

        /// <summary>
        /// Creates one monitored structure per checked row that carries structure data, which means
        /// acce or fk is not negative. Existing structures are read once, at the start. Structures
        /// inserted or deleted inside the loop are not reflected in later clash checks.
        /// </summary>
        private void buttonCreateStructure_Click(object sender, EventArgs e)
        {
            try
            {
                // Read once. Later lookups for clashes, moves and deletions all use this snapshot.
                List<Structure> structures = DatabaseExtraction.getAllStructures(Main);
                // Only checked rows are considered, and the toast asks the user to check some if
                // none are.
                List<seismographShow> seisnographs = ListSeismographShow.Where(x => x.Use).ToList();
                if (seisnographs.Count == 0)
                {
                    ToastNotification.Show(this, "Select some points at the frist column on the grid...", null, 3000);
                    return;
                }

                // A row is dropped only when both values are negative. For example, acce -1 with
                // fk 2 is kept, while acce -1 with fk -1 is dropped.
                seisnographs = seisnographs.Where(x => x.acce >= 0 || x.fk >= 0).ToList();

                if (seisnographs.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have any seismograph data with structure data...", null, 3000);
                    return;
                }

                // Shared across all iterations. It carries the dialog's choice (Option), its
                // remember flag (repeat) and its cancel flag (cancelate) from one clash to the
                // next.
                createStructureRepeatClass data = new createStructureRepeatClass();
                for (int a = 0; a < seisnographs.Count; a++)
                {
                    seismographShow item = seisnographs[a];

                    // Reset for each row so that a dontCreate choice does not carry over to rows
                    // without a clash.
                    bool canAdd = false;

                    // A clash is any stored structure closer than 5 units in planar X/Y. The
                    // coordinates are cast to float. Near 6,500,000 the float step is 0.5, so
                    // large projected coordinates lose their sub-unit detail.
                    if (structures.Any(x => Vector2.Distance(new Vector2((float)item.X, (float)item.Y), new Vector2((float)x.X, (float)x.Y)) < 5))
                    {
                        // The dialog is shown for each clash until it sets data.repeat. From then
                        // on, the remembered Option is applied to later clashes without asking.
                        if (!data.repeat)
                        {
                            // Only the first clashing structure in snapshot order is shown to the
                            // user, even when several are within range.
                            Structure structure = structures.Where(x => Vector2.Distance(new Vector2((float)item.X, (float)item.Y), new Vector2((float)x.X, (float)x.Y)) < 5).First();
                            createStructuresFromSeismograph vfs = new createStructuresFromSeismograph(this, data, structure);
                            vfs.ShowDialog();
                        }

                        // Cancelling stops the loop, but structures already created for earlier
                        // rows remain, and the final toast is not shown.
                        if (data.cancelate)
                        {
                            return;
                        }

                        // An Option that matches none of the three cases falls to default, and the
                        // structure is inserted at its current position.
                        switch (data.Option)
                        {
                            case createStructureRepeatClass.optionSelected.changePosition:
                                // The row is moved east in steps of 10 until it is 5 or more units
                                // from every structure in the snapshot. The step is larger than
                                // the clash radius, and the list is finite, so the loop ends.
                                while (structures.Any(x => Vector2.Distance(new Vector2((float)item.X, (float)item.Y), new Vector2((float)x.X, (float)x.Y)) < 5))
                                {
                                    // For example, X 100 near a structure at X 103 with the same Y
                                    // moves to 110, which is 7 away, and the loop stops.
                                    item.X += 10;
                                }
                                break;
                            case createStructureRepeatClass.optionSelected.dontCreate:
                                // canAdd is set to true to skip the insert below. A true value
                                // means "do not add".
                                canAdd = true;
                                break;
                            case createStructureRepeatClass.optionSelected.replace:
                                {
                                    // Every snapshot structure within the radius is deleted, not
                                    // only the one shown in the dialog. The new structure is then
                                    // inserted.
                                    List<Structure> toDelete = structures.Where(x => Vector2.Distance(new Vector2((float)item.X, (float)item.Y), new Vector2((float)x.X, (float)x.Y)) < 5).ToList();
                                    for (int b = 0; b < toDelete.Count; b++)
                                    {
                                        // Deletion goes to the database only, so the removed
                                        // structures stay in the snapshot, and later rows can
                                        // still clash with them.
                                        DatabaseUpdate.tryDeleteStructure(toDelete[b]);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // Rows with no clash reach this point with canAdd false and are always
                    // inserted.
                    if (!canAdd)
                    {
                        // Ppv is fixed at 20 for every created structure. v1 is truncated by the
                        // int cast, so 3.9 becomes 3. UseValueBasedG is true only when
                        // useValuBasedG equals 1.
                        DatabaseInserction.addNewStructure(new Structure(Main) { Color = Color.Green, Latitude = item.Lat, Logitude = item.Lng, Name = item.Label, Ppv = 20, X = item.X, Y = item.Y, PpvFinlandCalculator = new PPVFinlandCalculator() { Ace = item.acce, Fk = item.fk, Freq = item.freq, V1 = (int)item.v1, UseValueBasedG = item.useValuBasedG==1 } }, Main);
                    }
                }
                // Shown after every completed loop, even when each row was skipped by dontCreate.
                ToastNotification.Show(this, "Created...", null, 3000);
            }
            catch (Exception ex)
            {
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Closing the window discards any unsaved grid changes, including rows loaded from a
            // file.
            Close();
        }

        /// <summary>
        /// The window is sized to fit the map's right edge plus 40 and the buttons' bottom edge
        /// plus 50. The anchors are set after that sizing, so the grid grows only vertically and
        /// the map takes any extra width.
        /// </summary>
        private void uploadSeismographData_Load(object sender, EventArgs e)
        {
            // Worked with the designer values: width 745 + 474 + 40 = 1259 and height 556 + 66 +
            // 50 = 672. This replaces the designer's ClientSize.
            Size = new Size(Map.Location.X + Map.Size.Width + 40, buttonData.Location.Y + buttonData.Size.Height + 50);

            // Setting the anchors after the resize keeps the resize from stretching the controls.
            circularProgress1.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            labelWebProject.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            dataGridView.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;

            buttonData.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonUploadVibrationData.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            // The map is the only control anchored on all four sides, so it absorbs both width and
            // height when the window is resized.
            Map.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonX1.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            buttonSetSeismographs.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonX2.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonX3.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonFilterData.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            buttonCreateStructure.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
        }

        /// <summary>
        /// createLayers is not awaited, so the map type may be set before layerStructures is
        /// assigned.
        /// </summary>
        private async void Map_MapInitialized(object sender, MapInitializedEventArgs e)
        {
            // createLayers returns at its first await, so this method goes on to set the map type
            // before the layer exists.
            createLayers();
            await Map.SetMapTypeIdAsync(Calvobex.GoogleMap.EMapTypeId.Satellite);
        }


        /// <summary>
        /// The layer's name comes from layersNames. The layer is kept under the other layers'
        /// z-order and its pins cannot be dragged.
        /// </summary>
        private async void createLayers()
        {
            // layerStructures is assigned only after this await, and paintData relies on it from
            // then on.
            layerStructures = await Map.FeatureLayerCollection.AddBallPinLayerAsync(layersNames[0]);
            await layerStructures.SetZIndexAsync(1);
            await layerStructures.SetDraggableAsync(false);
        }

        /// <summary>
        /// Disposes the timers and other components held in the container, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their positions, sizes and styles, and wires every event
        /// handler. The grid and the progress ring share the same top-left point, and the map sits
        /// to the right of the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uploadSeismographData));
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelWebProject = new LabelX();
            this.dataGridView = new DataGridView();
            this.buttonData = new ButtonX();
            this.buttonUploadVibrationData = new ButtonX();
            this.buttonX1 = new ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.buttonSetSeismographs = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonX3 = new ButtonX();
            this.buttonFilterData = new ButtonX();
            this.buttonCreateStructure = new ButtonX();
            this.Map = new Calvobex.GoogleMap.Map();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = Color.Transparent;
            this.circularProgress1.BackgroundStyle.CornerType = eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(9, 55);
            this.circularProgress1.Margin = new Padding(1);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new Size(605, 495);
            this.circularProgress1.Style = eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 93;
            // 
            // labelWebProject
            // 
            this.labelWebProject.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.labelWebProject.BackgroundStyle.BorderBottomColor = Color.Gray;
            this.labelWebProject.BackgroundStyle.BorderBottomWidth = 1;
            this.labelWebProject.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelWebProject.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelWebProject.ForeColor = Color.DimGray;
            this.labelWebProject.Location = new System.Drawing.Point(8, 8);
            this.labelWebProject.Name = "labelWebProject";
            this.labelWebProject.Size = new Size(1212, 33);
            this.labelWebProject.TabIndex = 90;
            this.labelWebProject.Text = "Project";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(9, 55);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(730, 495);
            this.dataGridView.TabIndex = 91;
            this.dataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.dataGridView.CurrentCellDirtyStateChanged += new EventHandler(this.dataGridView_CurrentCellDirtyStateChanged);
            // 
            // buttonData
            // 
            this.buttonData.AccessibleRole = AccessibleRole.PushButton;
            this.buttonData.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonData.ImageFixedSize = new Size(28, 25);
            this.buttonData.Location = new System.Drawing.Point(8, 556);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new Size(75, 66);
            this.buttonData.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonData.Symbol = "\uf01e";
            this.buttonData.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonData.TabIndex = 92;
            this.buttonData.TextColor = Color.Gray;
            this.buttonData.Tooltip = "Reload from server";
            this.buttonData.Click += new EventHandler(this.buttonData_Click);
            // 
            // buttonUploadVibrationData
            // 
            this.buttonUploadVibrationData.AccessibleRole = AccessibleRole.PushButton;
            this.buttonUploadVibrationData.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonUploadVibrationData.ImageFixedSize = new Size(28, 25);
            this.buttonUploadVibrationData.Location = new System.Drawing.Point(90, 556);
            this.buttonUploadVibrationData.Name = "buttonUploadVibrationData";
            this.buttonUploadVibrationData.Size = new Size(75, 66);
            this.buttonUploadVibrationData.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonUploadVibrationData.Symbol = "\uf01a";
            this.buttonUploadVibrationData.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonUploadVibrationData.TabIndex = 94;
            this.buttonUploadVibrationData.Tooltip = "Load file";
            this.buttonUploadVibrationData.Click += new EventHandler(this.buttonUploadVibrationData_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.ImageFixedSize = new Size(28, 25);
            this.buttonX1.Location = new System.Drawing.Point(1145, 556);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(75, 66);
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.Symbol = "59513";
            this.buttonX1.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonX1.SymbolSet = eSymbolSet.Material;
            this.buttonX1.TabIndex = 95;
            this.buttonX1.Tooltip = "Close";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new EventHandler(this.timer2_Tick);
            // 
            // buttonSetSeismographs
            // 
            this.buttonSetSeismographs.AccessibleRole = AccessibleRole.PushButton;
            this.buttonSetSeismographs.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonSetSeismographs.ImageFixedSize = new Size(28, 25);
            this.buttonSetSeismographs.Location = new System.Drawing.Point(172, 556);
            this.buttonSetSeismographs.Name = "buttonSetSeismographs";
            this.buttonSetSeismographs.Size = new Size(75, 66);
            this.buttonSetSeismographs.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonSetSeismographs.Symbol = "58051";
            this.buttonSetSeismographs.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonSetSeismographs.SymbolSet = eSymbolSet.Material;
            this.buttonSetSeismographs.TabIndex = 96;
            this.buttonSetSeismographs.Tooltip = "Update information on server";
            this.buttonSetSeismographs.Click += new EventHandler(this.buttonSetSeismographs_Click);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX2.ImageFixedSize = new Size(28, 25);
            this.buttonX2.Location = new System.Drawing.Point(498, 556);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(75, 66);
            this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.Symbol = "59636";
            this.buttonX2.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonX2.SymbolSet = eSymbolSet.Material;
            this.buttonX2.TabIndex = 97;
            this.buttonX2.Tooltip = "Uncheck all no visibles";
            this.buttonX2.Visible = false;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX3.ImageFixedSize = new Size(28, 25);
            this.buttonX3.Location = new System.Drawing.Point(335, 556);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new Size(75, 66);
            this.buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.Symbol = "\uf140";
            this.buttonX3.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonX3.TabIndex = 98;
            this.buttonX3.Tooltip = "Use checked data to create attenuation law";
            this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
            // 
            // buttonFilterData
            // 
            this.buttonFilterData.AccessibleRole = AccessibleRole.PushButton;
            this.buttonFilterData.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonFilterData.ImageFixedSize = new Size(28, 25);
            this.buttonFilterData.Location = new System.Drawing.Point(253, 556);
            this.buttonFilterData.Name = "buttonFilterData";
            this.buttonFilterData.Size = new Size(75, 66);
            this.buttonFilterData.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonFilterData.Symbol = "\uf0b0";
            this.buttonFilterData.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonFilterData.TabIndex = 99;
            this.buttonFilterData.Tooltip = "Filter the data";
            this.buttonFilterData.Click += new EventHandler(this.buttonFilterData_Click);
            // 
            // buttonCreateStructure
            // 
            this.buttonCreateStructure.AccessibleRole = AccessibleRole.PushButton;
            this.buttonCreateStructure.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonCreateStructure.ImageFixedSize = new Size(28, 25);
            this.buttonCreateStructure.Location = new System.Drawing.Point(417, 556);
            this.buttonCreateStructure.Name = "buttonCreateStructure";
            this.buttonCreateStructure.Size = new Size(75, 66);
            this.buttonCreateStructure.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonCreateStructure.Symbol = "\uf0f7";
            this.buttonCreateStructure.SymbolColor = Color.FromArgb(178, 59, 0);
            this.buttonCreateStructure.TabIndex = 100;
            this.buttonCreateStructure.Tooltip = "Create Structures";
            this.buttonCreateStructure.Click += new EventHandler(this.buttonCreateStructure_Click);
            // 
            // Map
            // 
            this.Map.BorderStyle = BorderStyle.FixedSingle;
            this.Map.Location = new System.Drawing.Point(745, 55);
            this.Map.Name = "Map";
            this.Map.Size = new Size(474, 494);
            this.Map.TabIndex = 101;
            this.Map.MapInitialized += new EventHandler<MapInitializedEventArgs>(this.Map_MapInitialized);
            // 
            // uploadSeismographData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1229, 631);
            this.Controls.Add(this.Map);
            this.Controls.Add(this.buttonCreateStructure);
            this.Controls.Add(this.buttonFilterData);
            this.Controls.Add(this.buttonX3);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonSetSeismographs);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonUploadVibrationData);
            this.Controls.Add(this.buttonData);
            this.Controls.Add(this.labelWebProject);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.circularProgress1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "uploadSeismographData";
            this.Text = "Seismograph";
            this.Load += new EventHandler(this.uploadSeismographData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
