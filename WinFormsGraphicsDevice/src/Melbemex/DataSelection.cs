/*
 * Loads projects, then one project's measuring points, values and blasts, on background workers,
 * binds them to four grids and draws checked points and blasts as map markers. Picking a project
 * row reloads that project's lists. Checking points or blasts calls fillEvents, which rebuilds the
 * list bound to the values grid and recomputes each value's MIC. Checked values become attenuation
 * entries on the main form, and a value's image cell fetches its waveform for an external analysis
 * program. Workers fill the list fields, completion handlers bind them, and handlers read grid row
 * i as list item i.
 */
using DevComponents.DotNetBar;
using CalvobexGoogleMap.DisplaySettings;
using CalvobexGoogleMap.Features;
using CalvobexGoogleMap.Features.Collections;
using CalvobexGoogleMap.Features.Markers;
using CalvobexGoogleMap.FeatureLayers;
using CalvobexGoogleMap.GeoData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles.Import.Vibration;

namespace WinFormsGraphicsDevice.Melbemex
{
    /// <summary>
    /// Form that lists the online projects, their measuring points, blasts and values, shows the
    /// checked ones on the map, and turns checked values into attenuation data or opens their
    /// waveform.
    /// </summary>
    public class DataSelection : System.Windows.Forms.Form
    {
        /// <summary>
        ///     Metodo construtor da classe.
        /// </summary>
        /// <param name="Main">Recebe do parametro o formulário principal do plano de fogo e inicializa o componente do formulário.</param>
        public DataSelection(Main Main)
        {
            // Main is stored before the designer code runs. Every worker builds its MainMelbemex
            // helper from it, and the attenuation button writes its results into
            // Main.MyVibrationOptions.
            this.Main = Main;
            // Besides laying out the controls, this wires the Load event. The first data load
            // therefore starts from DataSelection_Load, when the form is about to show, and not
            // from the constructor.
            InitializeComponent();
        }
        /// <summary>
        ///     Inicia o background para carregar os dados do melbemex.
        /// </summary>
        private void start()
        {
            try
            {
                // Cleared until the completion handler finishes, so selection events raised during
                // the reload are ignored.
                validProjectClick = false;
                // A new worker per call, with both handlers attached fresh, so each reload gets
                // exactly one completion callback.
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                // RunWorkerCompleted is raised on the thread that started the worker when that
                // thread has a UI synchronization context. That is why all grid and map work sits
                // in the completion handler and not in DoWork.
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);
                // DoWork runs on a thread-pool thread. Here it only assigns the data fields that
                // the completion handler later binds.
                backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                // Disables the whole panel while the worker replaces the lists, so no grid handler
                // reads them half-built.
                enableComponents(false);
                // Returns at once, so the UI stays responsive while the progress ring spins. The
                // reload button sits inside the disabled panel, so it can't start a second load in
                // the meantime.
                backgroundWorker.RunWorkerAsync();
            }
            catch { }
        }
        /// <summary>
        ///     Carrega os dados do melbemex.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception here is swallowed and RunWorkerCompleted still fires. The completion
            // handler then binds whatever the fields hold, and its own catch re-enables the form
            // if that fails.
            try
            {
                // A fresh helper per run, built from Main. Nothing from it is kept except the
                // returned project list, point, value and blast lists, and MIC data.
                MainMelbemex mainMelbemex = new MainMelbemex(Main);
                // Called on this helper before any of the get calls below.
                mainMelbemex.updateSync();
                // Stored in a field because the selection handler and the waveform worker later
                // index features by project grid row. That works because the grid is bound
                // straight to this list.
                melbemexProjectClass = mainMelbemex.getMelbemexProjects();
                // A null feature list is treated like an empty one. Both branches leave the three
                // lists empty, and neither getMic nor the values source is reassigned.
                if(melbemexProjectClass.features != null)
                {
                    if(melbemexProjectClass.features.Count > 0)
                    {
                        // Only the first project's data is fetched here, and all three calls use
                        // the same project Id. The completion handler highlights row 0 so the
                        // grids agree with it.
                        MeasurementPointsList = mainMelbemex.getMeasuredPoints(melbemexProjectClass.features.First().Id);
                        MeasurementValuesList = mainMelbemex.getMeasuredValues(melbemexProjectClass.features.First().Id);
                        MeasurementBlastsList = mainMelbemex.getMeasuredBlasts(melbemexProjectClass.features.First().Id);
                        // MIC is fetched only for blasts that have a WeldeTixId but no Qsam. The
                        // ids are joined with "-", so 12 and 15 become "12-15", and timeWindow is
                        // cast to int, dropping any fraction.
                        if(MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Count() > 0)
                        {
                            // The filter above keeps only blasts whose WeldeTixId has a value, so
                            // every id in the joined string is a number.
                            List<int?> blasts = MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Select(x => x.WeldeTixId).ToList();
                            // getMic is always reassigned on this path, so the completion handler
                            // never sees MIC data from another project.
                            getMic = mainMelbemex.getMic(String.Join("-", blasts.ToArray()), (int)Main.MyVibrationOptions.timeWindow);
                        }
                        else
                            getMic = new micClass();
                        // This assigns the same list, not a copy, so MIC written through the
                        // values grid source lands on the objects in MeasurementValuesList.
                        MeasurementValuesListDatasource = MeasurementValuesList;
                        // Both calls get the same blast and point lists, once with true and once
                        // with false. They run after all three fetches, so they work on the final
                        // lists.
                        mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, true);
                        mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, false);
                    }
                    else
                    {
                        // An empty project list leaves empty lists, so the completion loops run
                        // zero times.
                        MeasurementPointsList = new List<MeasurementPoints>();
                        MeasurementValuesList = new List<MeasurementValues>();
                        MeasurementBlastsList = new List<MeasurementBlasts>();
                    }
                }
                else
                {
                    // Same empty lists as above, here for a null feature list.
                    MeasurementPointsList = new List<MeasurementPoints>();
                    MeasurementValuesList = new List<MeasurementValues>();
                    MeasurementBlastsList = new List<MeasurementBlasts>();
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Quando o background for concluido.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Everything from binding to the map redraw runs on the UI thread inside this try. A
            // failure anywhere skips the rest and goes to the catch at the end.
            try
            {
                // Setting null first makes the grid drop its old columns and generate them again
                // from the new source.
                dataGridViewProjects.DataSource = null;
                // The BindingSource wraps the feature list itself, so row order matches the order
                // of features. The selection handler relies on this when it uses a row index as a
                // feature index.
                dataGridViewProjects.DataSource = new BindingSource
                {
                    DataSource = melbemexProjectClass.features
                };
                // No columns means nothing was bound, for example with a null feature list. The
                // hiding, row selection and filtering below are then skipped.
                if(dataGridViewProjects.Columns.Count > 0)
                {
                    // Columns are addressed by position, so this depends on the property order of
                    // the bound feature type. Reordering its properties changes which columns are
                    // hidden.
                    dataGridViewProjects.Columns[0].Visible = false;
                    dataGridViewProjects.Columns[1].Visible = false;
                    dataGridViewProjects.Columns[2].Visible = false;
                    // Highlights the first project, the one DoWork fetched, so the grid shows
                    // which project the other grids belong to.
                    if(dataGridViewProjects.Rows.Count > 0)
                        dataGridViewProjects.Rows[0].Selected = true;
                    // Done after the projects grid is bound but before the other grids are, so
                    // they show only points that have at least one value. It uses the first
                    // project because DoWork loaded that one.
                    MeasurementPointsList = MeasurementPointsList.Where(x => x.PrjId == melbemexProjectClass.features.First().Id && MeasurementValuesList.Any(p => p.MpId == x.Id)).ToList();
                    // Keeps only blasts that list at least one loaded value, so every blast row
                    // has something to show.
                    MeasurementBlastsList = MeasurementBlastsList.Where(x => x.PrjId == melbemexProjectClass.features.First().Id && x.MeasureValues.Any(p => MeasurementValuesList.Any(k => k.Id == p.Id))).ToList();
                }
                // The points grid is bound to the filtered list, so row i is
                // MeasurementPointsList[i]. The check-box handlers and the map code rely on this.
                dataGridViewMeasurementPoints.DataSource = null;
                dataGridViewMeasurementPoints.DataSource = new BindingSource
                {
                    DataSource = MeasurementPointsList
                };
                // Columns 1, 2, 5 and 7 to 11 are hidden by position. Column 0 stays visible
                // because the click handlers read it as the row's bool check state.
                if(dataGridViewMeasurementPoints.Columns.Count > 0)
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
                // The image column added on the previous pass must be dropped first. Rebinding
                // alone keeps manually added columns, and a second "colImages" would be appended.
                dataGridViewMeasurementValues.Columns.Clear();
                // MIC precedence: a blast's Qsam wins, then the getMic entry for its WeldeTixId. A
                // value that no blast lists gets 0, and a value whose blast has neither keeps its
                // previous MIC.
                for(int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                    if(MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        // Uses the same predicate as the Any above, so First can't throw. When
                        // several blasts list the value, the first in list order supplies the MIC.
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        // A non-null Qsam is used even when it is 0. For example, Qsam 250 sets
                        // MIC to 250.0. With Qsam null and a getMic entry of 180 for the blast's
                        // WeldeTixId, MIC becomes 180.
                        if(blastSelected.Qsam != null)
                            MeasurementValuesListDatasource[i].MIC = (double)blastSelected.Qsam.Value;
                        else
                            if(getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                            MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                    }
                    else
                        MeasurementValuesListDatasource[i].MIC = 0;
                // Rebound after the MIC pass, so the grid shows the new MIC values from the start.
                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource
                {
                    DataSource = MeasurementValuesListDatasource
                };
                // Hides columns 1, 2, 8 and 9 of the bound columns. Column 0 holds the check state
                // that CellClick toggles.
                if(dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }
                // A new image column is built on each rebind because Columns.Clear above removed
                // the previous one. Every row shows the same viewer icon, stretched to fill the
                // cell.
                DataGridViewImageColumn imagens = new DataGridViewImageColumn
                {
                    HeaderText = "",
                    Image = WinFormsGraphicsDevice.Properties.Resources.viewer,
                    Name = "colImages",
                    ImageLayout = DataGridViewImageCellLayout.Stretch,
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                        BackColor = System.Drawing.SystemColors.Window,
                        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                        ForeColor = System.Drawing.SystemColors.ControlText,
                        SelectionBackColor = System.Drawing.Color.DarkGray,
                        SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                        WrapMode = DataGridViewTriState.False
                    }
                };
                // Added after binding, so it lands after the bound columns. The click handlers
                // treat column 11 as this column, which holds only while MeasurementValues yields
                // exactly eleven bound columns.
                dataGridViewMeasurementValues.Columns.Add(imagens);
                // Indexes 0 to 10 are the bound columns and 11 is the image column just added. For
                // example, column 3 with weight 25 gets five times the width of column 0 with
                // weight 5.
                if(dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    // Weights are relative widths in Fill mode. The hidden columns 1, 2, 8 and 9
                    // get 1 so they take almost no share.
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
                // The blasts grid is bound to the filtered blast list, so its row i is
                // MeasurementBlastsList[i] for the blast click and map code.
                dataGridViewBlasts.DataSource = null;
                dataGridViewBlasts.DataSource = new BindingSource
                {
                    DataSource = MeasurementBlastsList
                };
                // Hides columns 1, 2, 5 and 7 to 14 by position, leaving 0, 3, 4 and 6 visible.
                if(dataGridViewBlasts.Columns.Count > 0)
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
                    // Column 0, the check column, is the one column left writable. The loops below
                    // lock every other column of the points and blasts grids.
                    dataGridViewBlasts.Columns[0].ReadOnly = false;
                }
                // Starts at 1, so the check column 0 keeps its setting.
                for(int i = 1; i < dataGridViewMeasurementPoints.Columns.Count; i++)
                    dataGridViewMeasurementPoints.Columns[i].ReadOnly = true;
                for(int i = 1; i < dataGridViewBlasts.Columns.Count; i++)
                    dataGridViewBlasts.Columns[i].ReadOnly = true;
                // Unlocked before the map is drawn. fillPointsMap, fillBlastsMap and setCenter
                // each catch their own errors, so a map failure does not reach the catch below.
                enableComponents(true);

                // Drawn after the point and blast lists were filtered, so markers use the same
                // items as the grids, and layer ids use their filtered indexes.
                fillPointsMap();
                fillBlastsMap();
                // Centring runs last, once the final lists are known.
                setCenter();
                // Set only now because binding and selecting row 0 above raise SelectionChanged.
                // With the flag still false, those events don't start a second load.
                validProjectClick = true;
            }
            catch(Exception)
            {
                // On any error, the form is unlocked and project clicks are allowed again, so the
                // user can retry.
                enableComponents(true);
                validProjectClick = true;
            }
        }
        /// <summary>
        ///     Ativa ou desativa os componentes
        /// </summary>
        /// <param name="value"></param>
        private void enableComponents(bool value)
        {
            // Disabling the panel disables every control inside it, including the grids, the map,
            // the check boxes and all three buttons. The title label outside the panel is not
            // affected.
            panel.Enabled = value;
            // The progress ring is shown and spun exactly while the panel is disabled, and hidden
            // again when value is true.
            circularProgress1.Visible = !value;
            circularProgress1.IsRunning = !value;
        }
        /// <summary>
        ///     Carrega os dados do melbemex novamente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonData_Click(object sender, EventArgs e)
        {
            // Reloads everything from the first project, as on form load. The current project
            // selection is not kept.
            start();
        }
        /// <summary>
        ///     Carrega os dados do melbemex.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSelection_Load(object sender, EventArgs e)
        {
            // Load fires once, before the form is first shown, and starts the first full load.
            start();
        }
        /// <summary>
        ///     Carrega os dados de acordo com o projeto selecionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewProjects_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignores selection changes raised while a full load is still running.
                if(!validProjectClick)
                    return;
                // When no row is selected, nothing is loaded.
                if(dataGridViewProjects.SelectedRows.Count > 0)
                {
                    // The index is read here on the UI thread because the worker needs it and must
                    // not touch the grid.
                    indexSelection = dataGridViewProjects.SelectedRows[0].Index;
                    // This path has its own worker and handlers, separate from start. It reloads
                    // only points, values and blasts, and the project list stays as it is.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundMountMeasurementPoints_RunWorkerCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(BackgroundMountMeasurementPoints_DoWork);
                    enableComponents(false);
                    // The disabled panel blocks further clicks on the projects grid until the
                    // completion handler unlocks it.
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Carrega os pontos de acordo com o projeto selecionado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundMountMeasurementPoints_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any failure leaves the fields as the fetches left them, and the completion handler
            // binds whatever is there.
            try
            {
                MainMelbemex mainMelbemex = new MainMelbemex(Main);
                // indexSelection was read on the UI thread. It works as a feature index because
                // the projects grid rows follow the order of the features list.
                MeasurementPointsList = mainMelbemex.getMeasuredPoints(melbemexProjectClass.features[indexSelection].Id);
                MeasurementValuesList = mainMelbemex.getMeasuredValues(melbemexProjectClass.features[indexSelection].Id);
                MeasurementBlastsList = mainMelbemex.getMeasuredBlasts(melbemexProjectClass.features[indexSelection].Id);


                // Same MIC rule as the first load: only blasts with a WeldeTixId and no Qsam are
                // sent, so getMic is replaced for the project just fetched.
                if(MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Count() > 0)
                {
                    List<int?> blasts = MeasurementBlastsList.Where(x => x.WeldeTixId.HasValue && !x.Qsam.HasValue).Select(x => x.WeldeTixId).ToList();
                    getMic = mainMelbemex.getMic(String.Join("-", blasts.ToArray()), (int)Main.MyVibrationOptions.timeWindow);
                }
                else
                    getMic = new micClass();

                // Resets the values source to the full new list, dropping any earlier fillEvents
                // filtering. The MIC pass in the completion handler then writes into these shared
                // objects.
                MeasurementValuesListDatasource = MeasurementValuesList;
                // Same two getLatLgt calls as the first load, made after all fetches, so the map
                // code sees the new lists.
                mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, true);
                mainMelbemex.getLatLgt(MeasurementBlastsList, MeasurementPointsList, false);
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Quando o pontos forem carregados com sucesso.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackgroundMountMeasurementPoints_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlike the first-load handler, this does not rebind the projects grid or touch
            // validProjectClick. It only refreshes the three dependent grids and the map.
            try
            {
                // Same filtering as the first load, but for the project chosen by indexSelection.
                MeasurementPointsList = MeasurementPointsList.Where(x => x.PrjId == melbemexProjectClass.features[indexSelection].Id && MeasurementValuesList.Any(p => p.MpId == x.Id)).ToList();
                // A blast stays only if it belongs to the selected project and lists at least one
                // loaded value.
                MeasurementBlastsList = MeasurementBlastsList.Where(x => x.PrjId == melbemexProjectClass.features[indexSelection].Id && x.MeasureValues.Any(p => MeasurementValuesList.Any(k => k.Id == p.Id))).ToList();
                dataGridViewMeasurementPoints.DataSource = null;
                dataGridViewMeasurementPoints.DataSource = new BindingSource
                {
                    DataSource = MeasurementPointsList
                };
                // Same hidden point columns as the first load. Both handlers must be changed
                // together if MeasurementPoints gains or loses properties.
                if(dataGridViewMeasurementPoints.Columns.Count > 0)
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
                // Drops the previous image column before rebinding, as on the first load.
                dataGridViewMeasurementValues.Columns.Clear();
                // Same MIC precedence as the first load, run over the new values: Qsam first, then
                // getMic, then 0 for values that no blast lists.
                for(int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                    if(MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        if(blastSelected.Qsam != null)
                            MeasurementValuesListDatasource[i].MIC = (double)blastSelected.Qsam.Value;
                        else
                            if(getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                            MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                    }
                    else
                        MeasurementValuesListDatasource[i].MIC = 0;
                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource
                {
                    DataSource = MeasurementValuesListDatasource
                };
                // Same hidden columns as in the first-load and fillEvents code. The three copies
                // must stay in step.
                if(dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }
                DataGridViewImageColumn imagens = new DataGridViewImageColumn
                {
                    HeaderText = "",
                    Image = WinFormsGraphicsDevice.Properties.Resources.viewer,
                    Name = "colImages",
                    ImageLayout = DataGridViewImageCellLayout.Stretch,
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                        BackColor = System.Drawing.SystemColors.Window,
                        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                        ForeColor = System.Drawing.SystemColors.ControlText,
                        SelectionBackColor = System.Drawing.Color.DarkGray,
                        SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                        WrapMode = DataGridViewTriState.False
                    }
                };
                // Appended after the bound columns, so it lands at index 11, the index the click
                // handlers test.
                dataGridViewMeasurementValues.Columns.Add(imagens);
                // Same fill weights as the other two copies of this layout.
                if(dataGridViewMeasurementValues.Columns.Count > 0)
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
                dataGridViewBlasts.DataSource = null;
                dataGridViewBlasts.DataSource = new BindingSource
                {
                    DataSource = MeasurementBlastsList
                };
                // Same blast column layout as the first load.
                if(dataGridViewBlasts.Columns.Count > 0)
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
                for(int i = 1; i < dataGridViewMeasurementPoints.Columns.Count; i++)
                    dataGridViewMeasurementPoints.Columns[i].ReadOnly = true;
                for(int i = 1; i < dataGridViewBlasts.Columns.Count; i++)
                    dataGridViewBlasts.Columns[i].ReadOnly = true;
                // Both marker sets are redrawn from the new lists. Each fill call first removes
                // the layers it drew for the previous project.
                fillPointsMap();
                fillBlastsMap();
                // The old selected markers belong to the previous project's lists, so they are
                // removed once the new layers are drawn.
                if(selectedBlastMap != null)
                    tryRemove(selectedBlastMap.id);
                if(selectedPointMap != null)
                    tryRemove(selectedPointMap.id);
                // Recentres on the new project's points, or on its blasts when no point has a
                // latitude.
                setCenter();
                // Unlocked last, after the map work. The first-load handler, by contrast, unlocks
                // before drawing.
                enableComponents(true);
            }
            catch(Exception)
            {
                // On failure the form is unlocked, and the grids keep whatever was bound before
                // the error.
                enableComponents(true);
            }
        }
        /// <summary>
        ///     Checkboxes dos pontos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewMeasurementPoints_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Column 0 is toggled in code, then every row's check state is copied to the list
                // item with the same index. This relies on row i showing list item i.
                if(e.RowIndex >= 0 && e.ColumnIndex == 0)
                    dataGridViewMeasurementPoints[0, e.RowIndex].Value = !((bool)dataGridViewMeasurementPoints[0, e.RowIndex].Value);
                // Copies every row, not only the clicked one. A click on another column, or on the
                // header (RowIndex -1), still runs this copy and the refresh below.
                for(int i = 0; i < dataGridViewMeasurementPoints.Rows.Count; i++)
                    MeasurementPointsList[i].Selected = (bool)dataGridViewMeasurementPoints[0, i].Value;
                // The values grid is refiltered before the map is redrawn, so both reflect the new
                // check states.
                fillEvents();
                // Redraws all point markers from the Selected flags just copied, so an unchecked
                // point loses its marker.
                fillPointsMap();
                // Redraws the red highlight for the selected row. It appears only if that point is
                // also checked.
                fillSelectedPointMap();
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Checkboxes das detonações.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewBlasts_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Same toggle as in the points grid: only a click on column 0 of a data row flips
                // the check.
                if(e.RowIndex >= 0 && e.ColumnIndex == 0)
                    dataGridViewBlasts[0, e.RowIndex].Value = !((bool)dataGridViewBlasts[0, e.RowIndex].Value);
                // Row i is copied to MeasurementBlastsList[i], the filtered list the grid is bound
                // to.
                for(int i = 0; i < dataGridViewBlasts.Rows.Count; i++)
                    MeasurementBlastsList[i].Selected = (bool)dataGridViewBlasts[0, i].Value;
                // Refilters the values grid first, dropping the values of unchecked blasts.
                fillEvents();
                // Redraws the brown blast markers from the new flags.
                fillBlastsMap();
                // The pink highlight appears only for the selected blast row, and only when that
                // blast is checked.
                fillSelectedBlastMap();
            }
            catch(Exception) { }
        }
        /// <summary>
        /// Toggles a value row's check. Values have no map markers, so only the Selected flags
        /// change and the grid is not rebound.
        /// </summary>
        private void dataGridViewMeasurementValues_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A click on any cell except the image column toggles the row's check, so the user
                // can click anywhere on the row.
                if(e.RowIndex >= 0 && e.ColumnIndex != 11)
                {
                    // Flips the check of the clicked row. Header clicks give RowIndex -1 and do
                    // nothing.
                    dataGridViewMeasurementValues[0, e.RowIndex].Value = !((bool)dataGridViewMeasurementValues[0, e.RowIndex].Value);
                    // Row i maps to MeasurementValuesListDatasource[i], the filtered list the grid
                    // is bound to.
                    for(int i = 0; i < dataGridViewMeasurementValues.Rows.Count; i++)
                        MeasurementValuesListDatasource[i].Selected = (bool)dataGridViewMeasurementValues[0, i].Value;
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Altera a data fonte da grida de acordo com os pontos e detonações selecionadas 
        /// </summary>
        private void fillEvents()
        {
            // Runs on every point or blast check change. It rebuilds the values source, recomputes
            // MIC for the visible values and rebinds the values grid.
            try
            {
                // Each call starts again from the full list, so checking a point or blast again
                // brings its values back. For example, with point A checked, point B unchecked and
                // blast X unchecked, only A's values that X doesn't list remain.
                MeasurementValuesListDatasource = MeasurementValuesList;
                // Each unchecked point removes its values by MpId. For example, with values v1 and
                // v3 at point A, v2 at point B, and B unchecked, v1 and v3 remain. ToList makes a
                // new list, so MeasurementValuesList itself is not changed.
                for(int i = 0; i < MeasurementPointsList.Count; i++)
                    if(!MeasurementPointsList[i].Selected)
                        MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => x.MpId != MeasurementPointsList[i].Id).ToList();
                // Each unchecked blast then removes the values it lists, by Id. A value survives
                // unless its point or a blast listing it is unchecked.
                for(int i = 0; i < MeasurementBlastsList.Count; i++)
                    if(!MeasurementBlastsList[i].Selected)
                        MeasurementValuesListDatasource = MeasurementValuesListDatasource.Where(x => !MeasurementBlastsList[i].MeasureValues.Any(p => p.Id == x.Id)).ToList();
                // The old image column is removed before rebinding, as in the load handlers.
                dataGridViewMeasurementValues.Columns.Clear();
                // MIC is recomputed only for the values still in the source. Because the objects
                // are shared, hidden values keep the MIC they last got.
                for(int i = 0; i < MeasurementValuesListDatasource.Count; i++)
                    if(MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id)))
                    {
                        MeasurementBlasts blastSelected = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesListDatasource[i].Id));
                        if(blastSelected.Qsam != null)
                            MeasurementValuesListDatasource[i].MIC = (double)blastSelected.Qsam.Value;
                        else
                            if(getMic.List.Any(x => x.blast == blastSelected.WeldeTixId))
                                MeasurementValuesListDatasource[i].MIC = getMic.List.First(x => x.blast == blastSelected.WeldeTixId).mic;
                    }
                    else
                    MeasurementValuesListDatasource[i].MIC = 0;
                dataGridViewMeasurementValues.DataSource = null;
                dataGridViewMeasurementValues.DataSource = new BindingSource
                {
                    DataSource = MeasurementValuesListDatasource
                };
                // Same hidden columns and fill weights as in both load handlers.
                if(dataGridViewMeasurementValues.Columns.Count > 0)
                {
                    dataGridViewMeasurementValues.Columns[1].Visible = false;
                    dataGridViewMeasurementValues.Columns[2].Visible = false;
                    dataGridViewMeasurementValues.Columns[8].Visible = false;
                    dataGridViewMeasurementValues.Columns[9].Visible = false;
                }
                DataGridViewImageColumn imagens = new DataGridViewImageColumn
                {
                    HeaderText = "",
                    Image = WinFormsGraphicsDevice.Properties.Resources.viewer,
                    Name = "colImages",
                    ImageLayout = DataGridViewImageCellLayout.Stretch,
                    DefaultCellStyle = new DataGridViewCellStyle
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                        BackColor = System.Drawing.SystemColors.Window,
                        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))),
                        ForeColor = System.Drawing.SystemColors.ControlText,
                        SelectionBackColor = System.Drawing.Color.DarkGray,
                        SelectionForeColor = System.Drawing.SystemColors.HighlightText,
                        WrapMode = DataGridViewTriState.False
                    }
                };
                // Appended last, so it takes index 11 again.
                dataGridViewMeasurementValues.Columns.Add(imagens);
                if(dataGridViewMeasurementValues.Columns.Count > 0)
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
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Ativa ou desativa todos os individuos da tabela do pontos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxPoints_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This writes both the cell and the list item, because fillEvents reads only the
                // list's Selected flags.
                for(int i = 0; i < dataGridViewMeasurementPoints.Rows.Count; i++)
                {
                    // Setting Value in code raises no CellClick. fillEvents and the map calls
                    // therefore run once after the loop, not once per row.
                    dataGridViewMeasurementPoints[0, i].Value = checkBoxPoints.Checked;
                    MeasurementPointsList[i].Selected = checkBoxPoints.Checked;
                }
                // Refilters the values for the new check states.
                fillEvents();
                fillPointsMap();
                // The red highlight follows the new state and is removed when all points are
                // unchecked.
                fillSelectedPointMap();
            }
            catch { }
        }
        /// <summary>
        ///     Ativa ou desativa todos os individuos da tabela das detonações.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxBlasts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Row i is MeasurementBlastsList[i], and every row gets the box's state.
                for(int i = 0; i < dataGridViewBlasts.Rows.Count; i++)
                {
                    dataGridViewBlasts[0, i].Value = checkBoxBlasts.Checked;
                    MeasurementBlastsList[i].Selected = checkBoxBlasts.Checked;
                }
                // Unchecking removes every blast's listed values from the grid, and checking
                // brings them back, since fillEvents starts again from the full list.
                fillEvents();
                fillBlastsMap();
                fillSelectedBlastMap();
            }
            catch { }
        }
        /// <summary>
        ///     Ativa ou desativa todos os individuos da tabela dos valores.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxValues_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Rows follow the filtered list, so only currently visible values are checked or
                // unchecked.
                for(int i = 0; i < dataGridViewMeasurementValues.Rows.Count; i++)
                {
                    // No refilter or map redraw follows, because value checks only feed the
                    // attenuation button.
                    dataGridViewMeasurementValues[0, i].Value = checkBoxValues.Checked;
                    MeasurementValuesListDatasource[i].Selected = checkBoxValues.Checked;
                }
            }
            catch { }
        }
        /// <summary>
        ///     Adiciona a atenuação na vibração e fecha o form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            try
            {
                // Collects one entry per qualifying checked value. Nothing is written to Main
                // until at least one entry exists.
                List<VibrationInfo> aux = new List<VibrationInfo>();
                // This walks the full list, not the filtered one. Both lists hold the same
                // objects, so a Selected flag set through the values grid is seen here, and a
                // value checked earlier still counts after fillEvents hides it.
                for(int i = 0; i < MeasurementValuesList.Count; i++)
                    if(MeasurementValuesList[i].Selected)
                        if(MeasurementPointsList.Any(x => (x.Id == MeasurementValuesList[i].MpId)))
                        {
                            // Values whose point was filtered out of MeasurementPointsList are
                            // skipped by the Any above. First uses the same predicate and can't
                            // throw.
                            MeasurementPoints measurementPoint = MeasurementPointsList.First(x => (x.Id == MeasurementValuesList[i].MpId));
                            // A value that no blast lists is skipped, since the charge and the
                            // blast position come from the blast.
                            if(MeasurementBlastsList.Any(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesList[i].Id)))
                            {
                                // When several blasts list the value, the first in list order
                                // supplies position and charge, the same choice as the MIC pass.
                                MeasurementBlasts blast = MeasurementBlastsList.First(x => x.MeasureValues.Any(p => p.Id == MeasurementValuesList[i].Id));
                                // Point and blast both need X and Y. The blast also needs a Qsam
                                // above 0 or a getMic entry for its WeldeTixId, and a null Qsam
                                // does not count as above 0. A value that fails any test is
                                // dropped silently.
                                if(measurementPoint.X.HasValue)
                                    if(measurementPoint.Y.HasValue)
                                        if(blast.X.HasValue)
                                            if(blast.Y.HasValue)
                                                if(blast.Qsam > 0 || getMic.List.Any(x => x.blast == blast.WeldeTixId))
                                                {
                                                    // Plane distance between measuring point and blast.
                                                    // For example, dx 30 and dy 40 give 50.
                                                    double leng = Math.Pow(Math.Pow((double)measurementPoint.X.Value - (double)blast.X.Value, 2) + Math.Pow((double)measurementPoint.Y.Value - (double)blast.Y.Value, 2), 0.5);
                                                    // Charge is Qsam when it is above 0, and otherwise
                                                    // the getMic value. A Qsam of 0 therefore falls back
                                                    // to MIC here, while the grid MIC pass shows a
                                                    // non-null Qsam of 0 as is.
                                                    double cha = blast.Qsam > 0 ? (double)blast.Qsam.Value : getMic.List.First(x => x.blast == blast.WeldeTixId).mic;
                                                    // Sum takes the value's Speed, and the three
                                                    // components are 0. The scaled distances divide the
                                                    // distance by the cube root and by the square root
                                                    // of the charge: distance 50 and charge 64 give
                                                    // SdCubic about 12.5 and SdSquare 6.25.
                                                    aux.Add(new VibrationInfo
                                                    {
                                                        Charge = cha,
                                                        Distance = leng,
                                                        IsOutlier = false,
                                                        IsValid = true,
                                                        Longi = 0,
                                                        Sum = (double)MeasurementValuesList[i].Speed,
                                                        Trans = 0,
                                                        Vert = 0,
                                                        SdCubic = leng / Math.Pow(cha, 0.3333333),
                                                        SdSquare = leng / Math.Sqrt(cha)
                                                    });
                                                }
                            }
                        }
                // Nothing qualified, so the form stays open and the existing vibration data is
                // untouched.
                if(aux.Count == 0)
                {
                    // Shown when no checked value passed every test above, including when nothing
                    // is checked at all.
                    MessageBox.Show("You don't have enought information.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Yes appends to the existing seismograph data, and No replaces it. With no
                // existing data, the new list is used directly.
                if(Main.MyVibrationOptions.ListVibrationInfo.Count > 0)
                {
                    if(MessageBox.Show("You already have seismographs information.\nDo you want use this previous information?\nIf yes, the data will be attached, if not only new data will be used.", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        Main.MyVibrationOptions.ListVibrationInfo.AddRange(aux);
                    else
                        Main.MyVibrationOptions.ListVibrationInfo = aux;
                }
                else
                    Main.MyVibrationOptions.ListVibrationInfo = aux;
                // The data is in place before the attenuation view is refreshed, and the form
                // closes only after a successful transfer.
                Main.MyVibrationOptions.setButtonsEnabled(new List<bool> { false, false, false, true });
                Main.MyVibrationOptions.tryClick();
                Main.setAttenuationBar();
                Main.expandableSplitter3.Expanded = false;
                // The form is closed only on this path. The early return above and any exception
                // keep it open.
                Close();
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Cria o mapa dos pontos selecionados.
        /// </summary>
        public void fillPointsMap()
        {
            try
            {
                // Layer ids reuse the list index ("point0", "point1" and so on), so old layers are
                // removed before any id is added again.
                for(int i = 0; i < pointsMap.Count; i++)
                    tryRemove(pointsMap[i].id);
                // A new list is started. Items that are no longer checked simply get no layer this
                // time.
                pointsMap = new List<markerAndId>();
                // Walks the whole filtered list, so the i in each id is the item's index in that
                // list, not its grid display order.
                for(int i = 0; i < MeasurementPointsList.Count; i++)
                {
                    MeasurementPoints pointSelected = MeasurementPointsList[i];
                    if(pointSelected.Selected)
                        if(pointSelected.lat.HasValue)
                        {
                            // One layer per marker, named after its list index. Only checked
                            // points with a latitude get one.
                            pointsMap.Add(new markerAndId
                            {
                                layer = (MarkerLayer)Map.FeatureLayerCollection.Add("point" + i.ToString(), FeatureTypeOption.Marker),
                                id = "point" + i.ToString()
                            });
                            // Each layer holds exactly one pin, added to the layer just created.
                            MarkerCollection originMarkerCollection = pointsMap.Last().layer.Collection;
                            // Green pins mark points. Blasts use brown, the highlighted point red
                            // and the highlighted blast pink.
                            originMarkerCollection.Add(new IconPin((double)pointSelected.lat.Value, (double)pointSelected.lgt.Value, pointSelected.Name,
                              IconPinOption.ShowWindowOnClickBalloon | IconPinOption.ShowBalloon), DisplayModeOption.AlwaysDisplayed, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Green
                              }, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Green
                              });
                            // Made visible after its pin is added.
                            pointsMap.Last().layer.Visible = true;
                        }
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Cria o mapa das detonações selecionadas.
        /// </summary>
        public void fillBlastsMap()
        {
            try
            {
                // Same scheme as the point layers, with ids "blast" plus the list index.
                for(int i = 0; i < blastsMap.Count; i++)
                    tryRemove(blastsMap[i].id);
                // Reset after the removal loop, as for the points.
                blastsMap = new List<markerAndId>();
                // Only checked blasts with a latitude get a layer, and ids use the blast's index
                // in the filtered list.
                for(int i = 0; i < MeasurementBlastsList.Count; i++)
                {
                    MeasurementBlasts blastSelected = MeasurementBlastsList[i];
                    if(blastSelected.Selected)
                        if(blastSelected.lat.HasValue)
                        {
                            blastsMap.Add(new markerAndId
                            {
                                layer = (MarkerLayer)Map.FeatureLayerCollection.Add("blast" + i.ToString(), FeatureTypeOption.Marker),
                                id = "blast" + i.ToString()
                            });
                            MarkerCollection originMarkerCollection = blastsMap.Last().layer.Collection;
                            // Brown pin at the blast's lat and lgt, titled with its Name.
                            originMarkerCollection.Add(new IconPin((double)blastSelected.lat.Value, (double)blastSelected.lgt.Value, blastSelected.Name,
                              IconPinOption.ShowWindowOnClickBalloon | IconPinOption.ShowBalloon), DisplayModeOption.AlwaysDisplayed, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Brown
                              }, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Brown
                              });
                            blastsMap.Last().layer.Visible = true;
                        }
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Cria o mapa com o ponto selecionado.
        /// </summary>
        public void fillSelectedPointMap()
        {
            try
            {
                // There is only one "selectedPoint" layer. It is removed every time and redrawn
                // only when the highlighted row is also checked.
                if(selectedPointMap != null)
                    tryRemove(selectedPointMap.id);
                // With no highlighted row, only the removal above happens, so the highlight
                // disappears.
                if(dataGridViewMeasurementPoints.SelectedRows.Count > 0)
                {
                    // The highlighted row index is used as a list index, the same row-to-item rule
                    // as the check boxes.
                    MeasurementPoints measurementPoint = MeasurementPointsList[dataGridViewMeasurementPoints.SelectedRows[0].Index];
                    // Both a latitude and a checked state are needed. Unchecking the highlighted
                    // point removes its red pin on the next call.
                    if(measurementPoint.lat.HasValue)
                        if(measurementPoint.Selected)
                        {
                            // The fixed id lets the next call's tryRemove find and replace this
                            // layer. The field keeps it for the project-change handler too.
                            selectedPointMap = new markerAndId
                            {
                                layer = (MarkerLayer)Map.FeatureLayerCollection.Add("selectedPoint", FeatureTypeOption.Marker),
                                id = "selectedPoint"
                            };
                            MarkerCollection originMarkerCollection = selectedPointMap.layer.Collection;
                            // The red pin is drawn at the same position as the point's green pin,
                            // since a highlighted point here is always also checked.
                            originMarkerCollection.Add(new IconPin((double)measurementPoint.lat.Value, (double)measurementPoint.lgt.Value, measurementPoint.Name,
                              IconPinOption.ShowWindowOnClickBalloon | IconPinOption.ShowBalloon), DisplayModeOption.AlwaysDisplayed, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Red
                              }, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Red
                              });
                            selectedPointMap.layer.Visible = true;
                        }
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Cria o mapa com a detonação selecionada.
        /// </summary>
        public void fillSelectedBlastMap()
        {
            try
            {
                // Same as the selected point, with the single "selectedBlast" layer.
                if(selectedBlastMap != null)
                    tryRemove(selectedBlastMap.id);
                // With no highlighted blast row, the pink pin is only removed.
                if(dataGridViewBlasts.SelectedRows.Count > 0)
                {
                    // The highlighted row index is used directly as the index into
                    // MeasurementBlastsList.
                    MeasurementBlasts measurementBlast = MeasurementBlastsList[dataGridViewBlasts.SelectedRows[0].Index];
                    if(measurementBlast.lat.HasValue)
                        if(measurementBlast.Selected)
                        {
                            selectedBlastMap = new markerAndId
                            {
                                layer = (MarkerLayer)Map.FeatureLayerCollection.Add("selectedBlast", FeatureTypeOption.Marker),
                                id = "selectedBlast"
                            };
                            MarkerCollection originMarkerCollection = selectedBlastMap.layer.Collection;
                            // The pink pin is drawn at the same position as the blast's brown pin.
                            originMarkerCollection.Add(new IconPin((double)measurementBlast.lat.Value, (double)measurementBlast.lgt.Value, measurementBlast.Name,
                              IconPinOption.ShowWindowOnClickBalloon | IconPinOption.ShowBalloon), DisplayModeOption.AlwaysDisplayed, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Pink
                              }, new IconPinDisplaySettings
                              {
                                  PinStyle = PinStyleOption.Normal,
                                  FillColor = System.Drawing.Color.Pink
                              });
                            selectedBlastMap.layer.Visible = true;
                        }
                }
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Tenta remover a camada do mapa.
        /// </summary>
        public void tryRemove(string layer)
        {
            try
            {
                // Any exception from Remove is swallowed. Callers can therefore pass ids whose
                // layers may already be gone, such as the highlight ids after a project change.
                Map.FeatureLayerCollection.Remove(layer);
            }
            catch { }
        }
        /// <summary>
        ///     Define o centro do mapa de acordo com os pontos.
        /// </summary>
        public void setCenter()
        {
            // Wrapped in a try, so a failure here leaves the map as it was.
            try
            {
                // Centers on the mean position of the points, or of the blasts when no point has a
                // latitude. With neither, the map stays where it was. For example, latitudes -20
                // and -22 give -21.
                if(MeasurementPointsList.Any(x => x.lat.HasValue))
                {
                    // Mean of the points that have a longitude. For example, longitudes -45 and
                    // -47 give -46.
                    double lgt = (double)MeasurementPointsList.Where(x => x.lgt.HasValue).Average(x => x.lgt).Value;
                    double lat = (double)MeasurementPointsList.Where(x => x.lat.HasValue).Average(x => x.lat).Value;
                    // Zoom 5 is a wide regional view, wider than the designer's 6.
                    Map.MapZoom = 5;
                    // Zoom is set before the centre.
                    Map.MapCenter = new LatLng(lat, lgt);
                }
                else
              if(MeasurementBlastsList.Any(x => x.lat.HasValue))
                {
                    // Fallback to the mean of the blast positions, used only when no point has a
                    // latitude.
                    double lgt = (double)MeasurementBlastsList.Where(x => x.lgt.HasValue).Average(x => x.lgt).Value;
                    double lat = (double)MeasurementBlastsList.Where(x => x.lat.HasValue).Average(x => x.lat).Value;
                    Map.MapZoom = 5;
                    Map.MapCenter = new LatLng(lat, lgt);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles clicks on cell content. Only the image column starts a waveform download, and
        /// the row check is left to CellClick.
        /// </summary>
        private void dataGridViewMeasurementValues_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only the image column, index 11, opens the waveform. Other columns toggle the
                // check in CellClick.
                if(e.ColumnIndex == 11 && e.RowIndex >= 0)
                {
                    // Read on the UI thread because the worker uses selectedValue.
                    selectedValue = MeasurementValuesListDatasource[dataGridViewMeasurementValues.SelectedRows[0].Index];
                    // A separate worker and handlers for the waveform, independent of the load
                    // workers.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Background_RunWorkerCompleted);
                    backgroundWorker.DoWork += new DoWorkEventHandler(Background_DoWork);
                    // The panel stays locked while the waveform worker runs.
                    enableComponents(false);
                    backgroundWorker.RunWorkerAsync();
                }
            }
            catch { }
        }

        /// <summary>
        ///     Obtém os dados da vibração.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared before the fetch so a failed download leaves an empty string rather than the
            // last waveform.
            wave = "";
            index = 1;
            try
            {
                // A new helper for the download. The project Id comes from the highlighted project
                // row, and the value Id from selectedValue.
                MainMelbemex mainMelbemex = new MainMelbemex(Main);
                // Runs on the worker thread. selectedValue was captured on the UI thread before
                // the worker started.
                wave = mainMelbemex.getBase64Data(melbemexProjectClass.features[dataGridViewProjects.SelectedRows[0].Index].Id, selectedValue.Id);
            }
            catch(Exception) { }
        }
        /// <summary>
        ///     Após carregar os dados com sucesso.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any exception while parsing, saving or launching is swallowed.
            try
            {
                // The payload format is picked by whether the text contains "Channel1Active".
                // Without it the data is read as Wave and the tool gets mode B; with it, it is
                // read as Wave_2 and the tool gets mode C.
                if(!wave.Contains("Channel1Active"))
                {
                    // The payload is parsed as Wave, and its status must be "ok" before any data
                    // is used.
                    Wave wave1 = Wave.readString(wave);
                    if(wave1.status == "ok")
                    {
                        // A parsed payload with no transient data offers to save the raw text for
                        // inspection instead of launching the tool.
                        if(wave1.data_Transient.Count == 0)
                        {
                            if(MessageBox.Show("This file doesn't have data.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog
                                {
                                    Filter = "Text files (*.txt)|*.txt"
                                };
                                // The raw payload is written unchanged to the chosen file.
                                // Cancelling the dialog writes nothing.
                                if(saveFileDialog.ShowDialog() == DialogResult.OK)
                                    File.WriteAllText(saveFileDialog.FileName, wave);
                            }
                        }
                        else
                        {
                            // The literal null is sent when no borehole qualifies, so the argument
                            // slot is never empty.
                            string boreholesJson = "null";
                            // Boreholes qualify when they are not Ghost and have a DetonatingTime
                            // of 0 or more. Each becomes a triple of Number, DetonatingTime
                            // divided by 1000, and getCharge. Every space in the resulting JSON
                            // becomes P, so the array stays one space-free token in the argument
                            // string.
                            if(Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0))
                                boreholesJson = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).ToList().
                                                           Select(x => new bq<int, double, double>(x.Number, x.DetonatingTime / 1000, x.getCharge)).ToList()).Replace(" ", "P");
                            // Mode B sends only the transient data list, while the Wave_2 branch
                            // sends the whole parsed object.
                            string json = JsonConvert.SerializeObject(wave1.data_Transient);
                            // The temp folder under the application's startup folder is created on
                            // first use.
                            if(!Directory.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder"))
                                Directory.CreateDirectory(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            DirectoryInfo di1 = new DirectoryInfo(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            // The temp folder is emptied before each launch, so it only ever holds
                            // the latest waveform. If a file is locked, the outer catch ends the
                            // handler and the tool is not started.
                            foreach(FileInfo file in di1.GetFiles())
                                file.Delete();
                            // Subfolders are removed together with their contents.
                            foreach(DirectoryInfo subDirectory in di1.GetDirectories())
                                subDirectory.Delete(true);
                            // The file name is the milliseconds since the Unix epoch, rounded to a
                            // whole number, so two launches in the same millisecond would share a
                            // name.
                            string temp = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, 0).ToString();
                            // Only reached if the emptying above left this name behind. If it
                            // can't be deleted, the user is told and nothing is launched.
                            if(File.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt"))
                                try
                                {
                                    File.Delete(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt");
                                }
                                catch
                                {
                                    MessageBox.Show("Error trying open the file.");
                                    return;
                                }
                            // The JSON goes to the .txt file named by temp in the temp folder, and
                            // only the name stem is passed to the tool.
                            File.WriteAllText(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt", json);
                            Process process = new Process();
                            // Arguments are four space-separated parts: the borehole JSON, a fixed
                            // string, the mode letter and the file stem.
                            ProcessStartInfo startInfo = new ProcessStartInfo
                            {
                                FileName = Application.StartupPath + "\\WaveAnalysis\\WaveAnalysis.exe",
                                Arguments = boreholesJson + " WAVE_ANALYSIS_KEY_PLACEHOLDER B " + temp
                            };
                            process.StartInfo = startInfo;
                            // The tool starts without waiting for it to exit, and the process
                            // handle is not kept.
                            process.Start();
                        }
                    }
                    else
                        if(MessageBox.Show("Problems importing the file.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Reached when parsing did not give status ok. The raw payload can then be
                        // saved to a text file.
                        SaveFileDialog saveFileDialog = new SaveFileDialog
                        {
                            Filter = "Text files (*.txt)|*.txt"
                        };
                        if(saveFileDialog.ShowDialog() == DialogResult.OK)
                            File.WriteAllText(saveFileDialog.FileName, wave);
                    }
                }
                else
                {
                    // Payloads that contain Channel1Active are parsed as Wave_2.
                    Wave_2 wave2 = Wave_2.readString(wave);
                    if(wave2.status == "ok")
                    {
                        // No data means all three channels are empty. Data in any one channel is
                        // enough to launch the tool.
                        if(wave2.Channel1WaveformData.Count == 0 && wave2.Channel2WaveformData.Count == 0 && wave2.Channel3WaveformData.Count == 0)
                        {
                            if(MessageBox.Show("This file doesn't have data.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SaveFileDialog saveFileDialog = new SaveFileDialog
                                {
                                    Filter = "Text files (*.txt)|*.txt"
                                };
                                if(saveFileDialog.ShowDialog() == DialogResult.OK)
                                    File.WriteAllText(saveFileDialog.FileName, wave);
                            }
                        }
                        else
                        {
                            // Same borehole selection and space replacement as in the Wave branch.
                            string boreholesJson = "null";
                            if(Main.getTerrain().BoreholesList.Any(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0))
                                boreholesJson = JsonConvert.SerializeObject(Main.getTerrain().BoreholesList.Where(x => x.Type != Borehole.typeOfBorehole.Ghost && x.DetonatingTime >= 0).ToList().
                                                           Select(x => new bq<int, double, double>(x.Number, x.DetonatingTime / 1000, x.getCharge)).ToList()).Replace(" ", "P");
                            // Here the whole Wave_2 object is serialized, not one list.
                            string json = JsonConvert.SerializeObject(wave2);
                            if(!Directory.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder"))
                                Directory.CreateDirectory(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            DirectoryInfo di1 = new DirectoryInfo(Application.StartupPath + "\\WaveAnalysis\\tempFolder");
                            // The temp folder is emptied here too, so only the newest waveform
                            // file remains.
                            foreach(FileInfo file in di1.GetFiles())
                                file.Delete();
                            foreach(DirectoryInfo subDirectory in di1.GetDirectories())
                                subDirectory.Delete(true);
                            string temp = Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds, 0).ToString();
                            if(File.Exists(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt"))
                                try
                                {
                                    File.Delete(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt");
                                }
                                catch
                                {
                                    MessageBox.Show("Error trying open the file.");
                                    return;
                                }
                            File.WriteAllText(Application.StartupPath + "\\WaveAnalysis\\tempFolder\\" + temp + ".txt", json);
                            Process process = new Process();
                            // Same argument layout, with mode letter C.
                            ProcessStartInfo startInfo = new ProcessStartInfo
                            {
                                FileName = Application.StartupPath + "\\WaveAnalysis\\WaveAnalysis.exe",
                                Arguments = boreholesJson + " WAVE_ANALYSIS_KEY_PLACEHOLDER C " + temp
                            };
                            process.StartInfo = startInfo;
                            process.Start();
                        }
                    }
                    else
                        if(MessageBox.Show("Problems importing the file.\nDo you want export the file to check it?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On a Wave_2 parse failure, the same optional raw export is offered.
                        SaveFileDialog saveFileDialog = new SaveFileDialog
                        {
                            Filter = "Text files (*.txt)|*.txt"
                        };
                        if(saveFileDialog.ShowDialog() == DialogResult.OK)
                            File.WriteAllText(saveFileDialog.FileName, wave);
                    }
                }
            }
            catch(Exception) { }
            // Outside the try so the panel is re-enabled whatever the parse, save or launch step
            // did.
            enableComponents(true);
        }

        /// <summary>
        /// Close button. It closes the form without touching Main's vibration data.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region
        /// <summary>
        /// Designer layout. The grids define no columns here, so every column comes from binding
        /// and is addressed by index in the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSelection));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelWebProject = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.buttonData = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.panel = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxValues = new System.Windows.Forms.CheckBox();
            this.checkBoxPoints = new System.Windows.Forms.CheckBox();
            this.checkBoxBlasts = new System.Windows.Forms.CheckBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.Map = new CalvobexGoogleMap.CalvobexGoogleMap();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dataGridViewMeasurementValues = new System.Windows.Forms.DataGridView();
            this.dataGridViewBlasts = new System.Windows.Forms.DataGridView();
            this.dataGridViewMeasurementPoints = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlasts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.Transparent;
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(398, 234);
            this.circularProgress1.Margin = new System.Windows.Forms.Padding(2);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(536, 444);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.circularProgress1.TabIndex = 93;
            this.circularProgress1.Visible = false;
            // 
            // labelWebProject
            // 
            this.labelWebProject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWebProject.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelWebProject.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelWebProject.BackgroundStyle.BorderBottomWidth = 1;
            this.labelWebProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelWebProject.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWebProject.ForeColor = System.Drawing.Color.DimGray;
            this.labelWebProject.Location = new System.Drawing.Point(15, 14);
            this.labelWebProject.Margin = new System.Windows.Forms.Padding(6);
            this.labelWebProject.Name = "labelWebProject";
            this.labelWebProject.Size = new System.Drawing.Size(2222, 60);
            this.labelWebProject.TabIndex = 90;
            this.labelWebProject.Text = "Vibration Measurements";
            // 
            // dataGridViewProjects
            // 
            this.dataGridViewProjects.AllowUserToAddRows = false;
            this.dataGridViewProjects.AllowUserToDeleteRows = false;
            this.dataGridViewProjects.AllowUserToOrderColumns = true;
            this.dataGridViewProjects.AllowUserToResizeRows = false;
            this.dataGridViewProjects.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewProjects.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewProjects.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProjects.Location = new System.Drawing.Point(12, 52);
            this.dataGridViewProjects.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewProjects.MultiSelect = false;
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.ReadOnly = true;
            this.dataGridViewProjects.RowHeadersVisible = false;
            this.dataGridViewProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProjects.Size = new System.Drawing.Size(1328, 208);
            this.dataGridViewProjects.TabIndex = 91;
            this.dataGridViewProjects.SelectionChanged += new System.EventHandler(this.dataGridViewProjects_SelectionChanged);
            // 
            // buttonData
            // 
            this.buttonData.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonData.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonData.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonData.Location = new System.Drawing.Point(1357, 944);
            this.buttonData.Margin = new System.Windows.Forms.Padding(6);
            this.buttonData.Name = "buttonData";
            this.buttonData.Size = new System.Drawing.Size(138, 122);
            this.buttonData.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonData.Symbol = "\uF01E";
            this.buttonData.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonData.TabIndex = 92;
            this.buttonData.TextColor = System.Drawing.Color.Gray;
            this.buttonData.Tooltip = "Reload projects";
            this.buttonData.Click += new System.EventHandler(this.buttonData_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonX1.Location = new System.Drawing.Point(2085, 944);
            this.buttonX1.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(138, 122);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX1.Symbol = "59513";
            this.buttonX1.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX1.SymbolSet = DevComponents.DotNetBar.eSymbolSet.Material;
            this.buttonX1.TabIndex = 95;
            this.buttonX1.Tooltip = "Close";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX3.ImageFixedSize = new System.Drawing.Size(28, 25);
            this.buttonX3.Location = new System.Drawing.Point(1507, 944);
            this.buttonX3.Margin = new System.Windows.Forms.Padding(6);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(138, 122);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX3.Symbol = "\uF140";
            this.buttonX3.SymbolColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(59)))), ((int)(((byte)(0)))));
            this.buttonX3.TabIndex = 98;
            this.buttonX3.Tooltip = "Use checked data to create attenuation law";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.circularProgress1);
            this.panel.Controls.Add(this.labelX1);
            this.panel.Controls.Add(this.dataGridViewProjects);
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.checkBoxValues);
            this.panel.Controls.Add(this.checkBoxPoints);
            this.panel.Controls.Add(this.checkBoxBlasts);
            this.panel.Controls.Add(this.buttonX1);
            this.panel.Controls.Add(this.buttonData);
            this.panel.Controls.Add(this.buttonX3);
            this.panel.Controls.Add(this.labelX3);
            this.panel.Controls.Add(this.Map);
            this.panel.Controls.Add(this.labelX4);
            this.panel.Controls.Add(this.labelX2);
            this.panel.Controls.Add(this.dataGridViewMeasurementValues);
            this.panel.Controls.Add(this.dataGridViewBlasts);
            this.panel.Controls.Add(this.dataGridViewMeasurementPoints);
            this.panel.Location = new System.Drawing.Point(5, 83);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(2236, 1081);
            this.panel.TabIndex = 101;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX1.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.ForeColor = System.Drawing.Color.DimGray;
            this.labelX1.Location = new System.Drawing.Point(15, 3);
            this.labelX1.Margin = new System.Windows.Forms.Padding(6);
            this.labelX1.Name = "labelX1";
            this.labelX1.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX1.Size = new System.Drawing.Size(1323, 42);
            this.labelX1.TabIndex = 90;
            this.labelX1.Text = "Projects";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Image = global::WinFormsGraphicsDevice.Properties.Resources.LegendMelbemex;
            this.pictureBox1.Location = new System.Drawing.Point(1356, 49);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(526, 69);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 100;
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxValues
            // 
            this.checkBoxValues.AutoSize = true;
            this.checkBoxValues.Location = new System.Drawing.Point(1278, 611);
            this.checkBoxValues.Name = "checkBoxValues";
            this.checkBoxValues.Size = new System.Drawing.Size(60, 29);
            this.checkBoxValues.TabIndex = 99;
            this.checkBoxValues.Text = "All";
            this.checkBoxValues.UseVisualStyleBackColor = true;
            this.checkBoxValues.CheckedChanged += new System.EventHandler(this.checkBoxValues_CheckedChanged);
            // 
            // checkBoxPoints
            // 
            this.checkBoxPoints.AutoSize = true;
            this.checkBoxPoints.Location = new System.Drawing.Point(608, 284);
            this.checkBoxPoints.Name = "checkBoxPoints";
            this.checkBoxPoints.Size = new System.Drawing.Size(60, 29);
            this.checkBoxPoints.TabIndex = 99;
            this.checkBoxPoints.Text = "All";
            this.checkBoxPoints.UseVisualStyleBackColor = true;
            this.checkBoxPoints.CheckedChanged += new System.EventHandler(this.checkBoxPoints_CheckedChanged);
            // 
            // checkBoxBlasts
            // 
            this.checkBoxBlasts.AutoSize = true;
            this.checkBoxBlasts.Location = new System.Drawing.Point(1278, 284);
            this.checkBoxBlasts.Name = "checkBoxBlasts";
            this.checkBoxBlasts.Size = new System.Drawing.Size(60, 29);
            this.checkBoxBlasts.TabIndex = 99;
            this.checkBoxBlasts.Text = "All";
            this.checkBoxBlasts.UseVisualStyleBackColor = true;
            this.checkBoxBlasts.CheckedChanged += new System.EventHandler(this.checkBoxBlasts_CheckedChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX3.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX3.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX3.ForeColor = System.Drawing.Color.DimGray;
            this.labelX3.Location = new System.Drawing.Point(683, 272);
            this.labelX3.Margin = new System.Windows.Forms.Padding(6);
            this.labelX3.Name = "labelX3";
            this.labelX3.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX3.Size = new System.Drawing.Size(655, 42);
            this.labelX3.TabIndex = 90;
            this.labelX3.Text = "Blasts";
            // 
            // Map
            // 
            this.Map.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Map.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Map.CalvobexGoogleMapLicenseKey = resources.GetString("Map.CalvobexGoogleMapLicenseKey");
            this.Map.GoogleApiKey = "YOUR_GOOGLE_API_KEY";
            this.Map.Location = new System.Drawing.Point(1357, 123);
            this.Map.Map45DegreeImageryEnable = true;
            this.Map.MapDoubleClickZoomEnable = true;
            this.Map.MapDraggable = true;
            this.Map.MapKeyboardShortcutsEnable = true;
            this.Map.MapOverviewControlEnable = true;
            this.Map.MapPanControlEnable = true;
            this.Map.MapRotateControlEnable = true;
            this.Map.MapScaleControlEnable = true;
            this.Map.MapScrollWheelEnable = true;
            this.Map.MapStreetViewControlEnable = false;
            this.Map.MapTypeControlEnable = true;
            this.Map.MapTypeId = CalvobexGoogleMap.MapTypeIdOption.RoadMap;
            this.Map.MapZoom = 6;
            this.Map.MapZoomControlEnable = true;
            this.Map.Margin = new System.Windows.Forms.Padding(11, 12, 11, 12);
            this.Map.Name = "Map";
            this.Map.Size = new System.Drawing.Size(865, 803);
            this.Map.TabIndex = 89;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX4.ForeColor = System.Drawing.Color.DimGray;
            this.labelX4.Location = new System.Drawing.Point(14, 599);
            this.labelX4.Margin = new System.Windows.Forms.Padding(6);
            this.labelX4.Name = "labelX4";
            this.labelX4.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX4.Size = new System.Drawing.Size(1324, 42);
            this.labelX4.TabIndex = 90;
            this.labelX4.Text = "Measurement Values";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.labelX2.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
            this.labelX2.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX2.ForeColor = System.Drawing.Color.DimGray;
            this.labelX2.Location = new System.Drawing.Point(15, 272);
            this.labelX2.Margin = new System.Windows.Forms.Padding(6);
            this.labelX2.Name = "labelX2";
            this.labelX2.SingleLineColor = System.Drawing.Color.Empty;
            this.labelX2.Size = new System.Drawing.Size(652, 42);
            this.labelX2.TabIndex = 90;
            this.labelX2.Text = "Measurement Points";
            // 
            // dataGridViewMeasurementValues
            // 
            this.dataGridViewMeasurementValues.AllowUserToAddRows = false;
            this.dataGridViewMeasurementValues.AllowUserToDeleteRows = false;
            this.dataGridViewMeasurementValues.AllowUserToOrderColumns = true;
            this.dataGridViewMeasurementValues.AllowUserToResizeColumns = false;
            this.dataGridViewMeasurementValues.AllowUserToResizeRows = false;
            this.dataGridViewMeasurementValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewMeasurementValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMeasurementValues.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMeasurementValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMeasurementValues.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMeasurementValues.Location = new System.Drawing.Point(14, 653);
            this.dataGridViewMeasurementValues.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewMeasurementValues.MultiSelect = false;
            this.dataGridViewMeasurementValues.Name = "dataGridViewMeasurementValues";
            this.dataGridViewMeasurementValues.ReadOnly = true;
            this.dataGridViewMeasurementValues.RowHeadersVisible = false;
            this.dataGridViewMeasurementValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMeasurementValues.Size = new System.Drawing.Size(1326, 413);
            this.dataGridViewMeasurementValues.TabIndex = 91;
            this.dataGridViewMeasurementValues.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellClick);
            this.dataGridViewMeasurementValues.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementValues_CellContentClick);
            // 
            // dataGridViewBlasts
            // 
            this.dataGridViewBlasts.AllowUserToAddRows = false;
            this.dataGridViewBlasts.AllowUserToDeleteRows = false;
            this.dataGridViewBlasts.AllowUserToOrderColumns = true;
            this.dataGridViewBlasts.AllowUserToResizeRows = false;
            this.dataGridViewBlasts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewBlasts.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewBlasts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewBlasts.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewBlasts.Location = new System.Drawing.Point(683, 326);
            this.dataGridViewBlasts.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewBlasts.MultiSelect = false;
            this.dataGridViewBlasts.Name = "dataGridViewBlasts";
            this.dataGridViewBlasts.ReadOnly = true;
            this.dataGridViewBlasts.RowHeadersVisible = false;
            this.dataGridViewBlasts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBlasts.Size = new System.Drawing.Size(655, 251);
            this.dataGridViewBlasts.TabIndex = 91;
            this.dataGridViewBlasts.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewBlasts_CellClick);
            // 
            // dataGridViewMeasurementPoints
            // 
            this.dataGridViewMeasurementPoints.AllowUserToAddRows = false;
            this.dataGridViewMeasurementPoints.AllowUserToDeleteRows = false;
            this.dataGridViewMeasurementPoints.AllowUserToOrderColumns = true;
            this.dataGridViewMeasurementPoints.AllowUserToResizeRows = false;
            this.dataGridViewMeasurementPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewMeasurementPoints.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMeasurementPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.142858F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DarkGray;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMeasurementPoints.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewMeasurementPoints.Location = new System.Drawing.Point(12, 326);
            this.dataGridViewMeasurementPoints.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridViewMeasurementPoints.MultiSelect = false;
            this.dataGridViewMeasurementPoints.Name = "dataGridViewMeasurementPoints";
            this.dataGridViewMeasurementPoints.ReadOnly = true;
            this.dataGridViewMeasurementPoints.RowHeadersVisible = false;
            this.dataGridViewMeasurementPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMeasurementPoints.Size = new System.Drawing.Size(655, 251);
            this.dataGridViewMeasurementPoints.TabIndex = 91;
            this.dataGridViewMeasurementPoints.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMeasurementPoints_CellClick);
            // 
            // DataSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(2240, 1165);
            this.Controls.Add(this.labelWebProject);
            this.Controls.Add(this.panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MinimizeBox = false;
            this.Name = "DataSelection";
            this.Text = "Melbemex";
            this.Load += new System.EventHandler(this.DataSelection_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).EndInit();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlasts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMeasurementPoints)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// These track the layer ids added to the map, so each redraw can remove exactly those
        /// layers.
        /// </summary>
        private List<markerAndId> pointsMap = new List<markerAndId>();
        /// <summary>
        /// Layers drawn by fillBlastsMap, removed and rebuilt on each call.
        /// </summary>
        private List<markerAndId> blastsMap = new List<markerAndId>();
        /// <summary>
        /// False while a full load runs, so project selection events are ignored.
        /// </summary>
        private bool validProjectClick;
        /// <summary>
        /// Host form and source of the vibration options, the terrain boreholes and the attenuation
        /// view.
        /// </summary>
        private Main Main;
        private opitProjectsClass opitProjectsClass;
        /// <summary>
        /// Project list from the last full load. Its features are indexed by project grid row.
        /// </summary>
        private melbemexProjectClass melbemexProjectClass;
        /// <summary>
        /// After each completion handler, holds only the current project's points that have values.
        /// Points grid row i is item i.
        /// </summary>
        private List<MeasurementPoints> MeasurementPointsList;
        /// <summary>
        /// All values of the current project, unfiltered. fillEvents filters from it, and the
        /// attenuation button walks it.
        /// </summary>
        private List<MeasurementValues> MeasurementValuesList;
        /// <summary>
        /// The filtered values bound to the values grid. It holds the same objects as
        /// MeasurementValuesList, and row i is item i.
        /// </summary>
        private List<MeasurementValues> MeasurementValuesListDatasource;
        /// <summary>
        /// After each completion handler, holds only the current project's blasts that list a
        /// loaded value. Blasts grid row i is item i.
        /// </summary>
        private List<MeasurementBlasts> MeasurementBlastsList;
        /// <summary>
        /// Row index of the chosen project, copied for the worker thread.
        /// </summary>
        private int indexSelection;
        /// <summary>
        /// The single red highlight layer, kept so it can be removed on the next redraw or project
        /// change.
        /// </summary>
        private markerAndId selectedPointMap;
        /// <summary>
        /// The single pink highlight layer, kept for the same removal.
        /// </summary>
        private markerAndId selectedBlastMap;
        /// <summary>
        /// Value row captured on the UI thread for the waveform worker.
        /// </summary>
        private MeasurementValues selectedValue;
        /// <summary>
        /// Raw waveform payload from the service. It is empty when the last fetch failed.
        /// </summary>
        private string wave = "";
        /// <summary>
        /// MIC entries keyed by blast WeldeTixId for the current project.
        /// </summary>
        private micClass getMic;
        private int index;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Map control. Every marker layer in this form is added to and removed from its
        /// FeatureLayerCollection.
        /// </summary>
        public CalvobexGoogleMap.CalvobexGoogleMap Map;
        private DevComponents.DotNetBar.LabelX labelWebProject;
        /// <summary>
        /// Projects grid. Its selection drives the per-project reload.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewProjects;
        private DevComponents.DotNetBar.ButtonX buttonData;
        /// <summary>
        /// Progress ring inside the panel, shown while a worker runs.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        /// <summary>
        /// Parent of all the interactive controls. enableComponents locks and unlocks it as one.
        /// </summary>
        private System.Windows.Forms.Panel panel;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.DataGridView dataGridViewMeasurementValues;
        private System.Windows.Forms.DataGridView dataGridViewBlasts;
        private System.Windows.Forms.DataGridView dataGridViewMeasurementPoints;
        /// <summary>
        /// Select-all box for the values currently shown in the values grid.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxValues;
        private System.Windows.Forms.CheckBox checkBoxPoints;
        private System.Windows.Forms.CheckBox checkBoxBlasts;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
