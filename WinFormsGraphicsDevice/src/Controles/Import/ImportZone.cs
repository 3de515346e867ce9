/*
 * Loads a delimited text or .xlsx table into memory, lets the user tag columns as X, Y or ZONE_ID
 * in a preview grid, and turns the tagged rows into terrain zones. Choosing a file, or editing the
 * separator, fills the shared DtSet: .xlsx is read on the UI thread, other text files in the
 * CargarDataGridView worker, and .str and .dxf files through dialogs that receive this form. The
 * worker's completion handler then rebuilds the grid from DtSet. Its first row holds the tag combo
 * boxes and the rows below it preview at most 30 data rows. Import runs ImportBackgroundWorker to
 * turn rows into points and find their terrain positions, then its completion handler groups the
 * points by zone on the UI thread. buttonX1 can rewrite the X and Y values of DtSet through a
 * coordinate transform dialog before import.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Class.General_Class;
using System.IO;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Reflection;

namespace WinFormsGraphicsDevice.Controles.Import
{
    public partial class ImportZone : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// seperatorChar is set to a tab or the text box text before each read, and only its first
        /// character reaches the text reader. address holds the last chosen file path and is read
        /// again when the separator text changes.
        /// </summary>
        private string seperatorChar = "", address;
        /// <summary>
        /// Each element is one row of cell strings. The grid builder and buttonX1_Click may replace
        /// the array, so code should re-read the field rather than keep an earlier reference.
        /// </summary>
        public List<string>[] DtSet;
        private List<double> initialValues = new List<double>();
        /// <summary>
        /// CargarDataGridView reads text files and then rebuilds the grid, while
        /// ImportBackgroundWorker builds the point lists. Each completion handler runs on the UI
        /// thread and re-enables the controls the start of the job disabled.
        /// </summary>
        private BackgroundWorker CargarDataGridView, ImportBackgroundWorker;
        /// <summary>
        /// The import worker sets this to report an abort. A non-empty value makes the completion
        /// handler show it, clear it and stop before touching MyPoints.
        /// </summary>
        private string toastNotification = "";
        public Main Main;
        /// <summary>
        /// Holds the imported points, shifted by the configured initial coordinates with Z at 0. It
        /// stays null until an import pass gets past the column check.
        /// </summary>
        private List<Vector3> MyPoints;
        /// <summary>
        /// resultsBoolPlusPosition and setOfZones are kept index-aligned with MyPoints, so entry i
        /// of each list describes the same source row.
        /// </summary>
        private List<FindAltitud.boolPlusPosition> resultsBoolPlusPosition = new List<FindAltitud.boolPlusPosition>();
        private List<String> setOfZones = new List<string>();
        /// <summary>
        /// Reset to true at the start of each completion pass, so the out-of-terrain prompt is
        /// enabled again. It is checked before each prompt is shown.
        /// </summary>
        public bool messageBoreholeOut = true;
        #endregion

        #region Principal
        public ImportZone(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            // No ProgressChanged handler is attached to this worker, so the grid load shows the
            // fixed value of 50 set by the caller.
            CargarDataGridView = new BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += CargarDataGridView_DoWork;
            CargarDataGridView.RunWorkerCompleted += CargarDataGridView_RunWorkerCompleted;

            // Cancellation is enabled, but the DoWork loop never checks for it.
            ImportBackgroundWorker = new BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += ImportBackgroundWorker_DoWork;
            ImportBackgroundWorker.RunWorkerCompleted += ImportBackgroundWorker_RunWorkerCompleted;
            ImportBackgroundWorker.ProgressChanged += ImportBackgroundWorker_ProgressChanged;
        }

        /// <summary>
        /// Runs on the UI thread. The value comes from the DoWork loop and stays within 0 to 99,
        /// because the last reported row gives (n-1)/n*100.
        /// </summary>
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (System.Exception f)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), f);
            }
        }

        /// <summary>
        /// Always restores the UI first, so the form is usable even when the import aborted. Zones
        /// are only built when DoWork produced points without setting a toast message.
        /// </summary>
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
                this.buttonImport.Enabled = true;
                if (toastNotification != "")
                {
                    ToastNotification.Show(this.Main, toastNotification, null, 3000, eToastGlowColor.None);
                    toastNotification = "";
                    return;
                }

                // Reached only after DoWork succeeded. In that case it has assigned MyPoints and
                // left at least 3 points in it, so this guard covers only an unexpected empty
                // list.
                if (MyPoints.Count == 0)
                {
                    return;
                }

                this.messageBoreholeOut = true;

                try
                {
                    #region UniqueZones
                    List<List<Vector3>> zones = new List<List<Vector3>>(); //We Prepare the sets of vectors for each zone
                    List<string> uniqueZones = new List<string>(); //We Prepare a list with the names of the zones                
                    // Distinct keeps first-occurrence order. For example, setOfZones ["A","B","A"]
                    // gives uniqueZones ["A","B"], so zones[0] later collects points 0 and 2.
                    uniqueZones.AddRange(setOfZones.Distinct().ToList());//We get the list of unique zones
                    for (int i = 0; i < uniqueZones.Count; i++)
                    {
                        zones.Add(new List<Vector3>());//We create a new list for a zona inside the list of zone in this class
                    }

                    for (int i = 0; i < resultsBoolPlusPosition.Count; i++)
                    {
                        // i + 1 below gives the user a one-based point number. Each point not
                        // found on the terrain produces its own modal prompt, and that point is
                        // then left out of every zone.
                        if (this.messageBoreholeOut)
                        {
                            //We validate if the point is out of the current terrain surface
                            if (!resultsBoolPlusPosition[i].founded)
                            {
                                MessageBoreholeProblem message = new MessageBoreholeProblem(this, i + 1, resultsBoolPlusPosition[i].position, "point");
                                message.TopMost = true;
                                message.ShowDialog(this);
                            }
                        }

                        //We allocate the points in their respectives sets of zone
                        if (resultsBoolPlusPosition[i].founded)
                        {
                            // Compares the zone name of point i with each unique name, so a point
                            // goes into exactly the one list whose name matches its own.
                            for (int j = 0; j < uniqueZones.Count; j++)
                            {
                                if (setOfZones[i] == uniqueZones[j])
                                {
                                    zones[j].Add(resultsBoolPlusPosition[i].position);
                                }
                            }
                        }
                    }
                    #endregion

                    #region Allocation
                    // Random.Next(0, 255) excludes its upper bound, so each colour channel lies in
                    // 0 to 254. Alpha is fixed at 255.
                    Random random = new Random(); //This is only to random the color of each zone
                    for (int i = 0; i < zones.Count; i++)
                    {
                        // A zone needs at least 3 located points. Smaller groups are dropped
                        // without a message, even though the whole file passed the 3-point check
                        // in DoWork.
                        if (zones[i].Count() >= 3)
                        {
                            //Allocation of the points that will compound the zone
                            List<DrawPoint> puntos = new List<DrawPoint>();
                            // Each vertex becomes a DrawPoint with radius 0.3 and a fixed colour.
                            // The zone is built from the sphere positions of those same
                            // DrawPoints, so the outline and the drawn markers coincide.
                            puntos = zones[i].Select(x => new DrawPoint(x, 0.3f, this.Main.getXNA(), new Color(178, 58, 0))).ToList();
                            GeometricalZone objeto = new GeometricalZone(puntos.Select(x => x.sphere.Position).ToList(), this.Main, puntos, uniqueZones[i], true);
                            objeto.mycolor = Color.FromNonPremultiplied(random.Next(0, 255), random.Next(0, 255), random.Next(0, 255), 255);
                            // The zone and its vertex points are both registered on the terrain,
                            // so they draw and persist together.
                            this.Main.getTerrain().GeometricalZone.Add(objeto);
                            this.Main.getTerrain().GeometricalPoints.AddRange(puntos);
                        }
                    }
                    #endregion

                    this.messageBoreholeOut = true;
                    // The form closes only on this success path. After an abort or an exception it
                    // stays open so the user can correct the column tags.
                    this.Close();
                }
                catch (System.Exception ex)
                {
                    ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                }
            }
            catch (System.Exception ex)
            {
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It reads the column tags from row 0 of the grid, which
        /// buttonImport_Click has already checked for duplicates, and then fills the three aligned
        /// lists.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                #region FindColumns
                int pos_X = -1, pos_Y = -1, pos_ID_zone = -1;

                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    // Row 0 holds the combo cells, whose value starts as " " and so is never null.
                    // If a tag appeared twice, the last column would win.
                    switch (this.dataGridView[i, 0].Value.ToString())
                    {
                        case "X":
                            pos_X = i;
                            break;
                        case "Y":
                            pos_Y = i;
                            break;
                        case "ZONE_ID":
                            pos_ID_zone = i;
                            break;
                    }
                }
                if (pos_X == -1 || pos_Y == -1)
                {
                    toastNotification = "You must to choose X and Y columns...";
                    return;
                }
                #endregion

                #region ImportPoints
                // The lists are replaced rather than cleared, so a second import never mixes with
                // the points of an earlier run.
                this.MyPoints = new List<Vector3>();
                this.setOfZones = new List<string>();
                this.resultsBoolPlusPosition = new List<FindAltitud.boolPlusPosition>();

                for (int i = 0; i < DtSet.Length; i++)
                {
                    // Reports progress as a percentage of rows processed. For example, row 50 of
                    // 200 reports 25.
                    this.ImportBackgroundWorker.ReportProgress((int)((i / (double)(DtSet.Length)) * 100.0));
                    // Skips rows too short to hold both coordinates or whose X or Y cell does not
                    // parse as a number. A text header row therefore falls out here as well.
                    if (DtSet[i].Count > pos_X && DtSet[i].Count > pos_Y && NumberComaDotChoose.tryParse(DtSet[i][pos_X]) && NumberComaDotChoose.tryParse(DtSet[i][pos_Y]))
                    {
                        // Coordinates are stored relative to the configured initial coordinates,
                        // which keeps the float values small. For example, X = 500120.5 with an
                        // origin of 500000 becomes 120.5.
                        MyPoints.Add(new Vector3() { X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][pos_X]) - this.Main.getConfiguration().getInitialCoordinates()[0]), Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[i][pos_Y]) - this.Main.getConfiguration().getInitialCoordinates()[1]), Z = 0 });
                        resultsBoolPlusPosition.Add(FindAltitud.GetXyzPosition(this.Main, MyPoints.Last()));
                        // If the ZONE_ID column lies beyond the end of a short row, the indexer
                        // throws. The catch then puts the point in "ZONE 1", which keeps
                        // setOfZones aligned with MyPoints.
                        try
                        {
                            if (pos_ID_zone != -1)
                            {
                                setOfZones.Add(DtSet[i][pos_ID_zone].ToString());
                            }
                            else
                            {
                                setOfZones.Add("ZONE 1");
                            }
                        }
                        catch
                        {
                            setOfZones.Add("ZONE 1");
                        }
                    }
                    // The loop stops once the count passes 10000, so at most 10001 points are
                    // imported.
                    if (MyPoints.Count > 10000)
                    {
                        break;
                    }
                }

                // Rows that failed parsing are not counted. A file with many rows but fewer than 3
                // numeric X and Y pairs still aborts here.
                if (MyPoints.Count < 3)
                {
                    toastNotification = "Minimum of 3 points...";
                    return;
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // A read failure sets the toast, so the completion handler shows it and skips zone
                // creation.
                toastNotification = "The file could not be read completely...";
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// button1 is also the form's CancelButton, so Escape reaches this handler as well.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImportZone_Load(object sender, EventArgs e)
        {
            // Grows the height one pixel at a time until the Import button's bottom edge is at
            // least 80 pixels above the form's bottom edge. The bottom anchors are applied only
            // after this loop. A bottom anchor during the loop would move the button down with
            // each extra pixel and keep the condition true.
            while (buttonImport.Location.Y + buttonImport.Size.Height > this.Size.Height - 80) //This is for ajust the form size
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + 1);
            }

            this.buttonImport.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonX1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonSelectFile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.checkBoxUseSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.checkBoxHeadersName.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            // Opens the file dialog as soon as the form loads, so the user picks a file first.
            this.buttonSelectFile.PerformClick();
        }

        #endregion

        #region SelectFile
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing the text when the box is unchecked fires TextChanged, which resets the
                // separator to a tab.
                this.textBoxSeparator.Enabled = this.checkBoxUseSeparator.Checked;
                if (this.checkBoxUseSeparator.Checked == false)
                {
                    this.textBoxSeparator.Text = "";
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // A tab is the default. A custom separator is used only when the box is checked
                // and the text is not empty, and only its first character matters later.
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked == true && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                OpenFileDialog dialog = new OpenFileDialog();

                dialog.FilterIndex = 0;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Stops before any state changes when the file is locked, so the previous
                    // DtSet and grid stay as they were.
                    if (FileOperations.FileInUse(dialog.FileName) == true)
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }

                    this.progressBar.Visible = true;
                    // The load reports no real progress, so a fixed 50 marks it as busy. Disabling
                    // the form until the completion handler re-enables it blocks further clicks
                    // and typing, which keeps RunWorkerAsync from being called while the worker is
                    // still busy.
                    progressBar.Value = 50;
                    this.Enabled = false;

                    this.address = dialog.FileName;
                    List<string>[] result = new List<string>[0];

                    #region readfile
                    string extension = Path.GetExtension(this.address).ToLower();
                    switch (extension)
                    {
                        // .xlsx is read here on the UI thread, and the worker's DoWork skips it.
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations f = new FileOperations();
                            result = f.readXLSXfile(this.address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = result;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        // For .str and .dxf, DtSet is emptied and the modal dialog receives this
                        // form. After the dialog closes, the grid is built from whatever DtSet
                        // then holds, and it is cleared if DtSet is still empty.
                        case ".str":
                            this.DtSet = new List<string>[0];
                            surpacImport B = new surpacImport(this.Main, dialog.FileName, this);
                            B.ShowDialog(this);
                            break;
                        case ".dxf":
                            this.DtSet = new List<string>[0];
                            ReadDXF dxf = new ReadDXF(dialog.FileName, this.Main, this);
                            dxf.ShowDialog(this);
                            break;

                    }
                    // The worker runs for every extension. DoWork reads only plain text files, and
                    // the completion handler always rebuilds the grid from DtSet.
                    this.CargarDataGridView.RunWorkerAsync();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        #endregion

        #region Import
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid means no file is loaded, so there are no tags to read.
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }

                // Compares every pair of column tags. The blank tags " " and "" may repeat, but
                // for example the tags X, Y, X are rejected.
                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {
                        if (Convert.ToString(this.dataGridView[i, 0].Value) == Convert.ToString(this.dataGridView[j, 0].Value) && Convert.ToString(this.dataGridView[i, 0].Value) != " " && Convert.ToString(this.dataGridView[i, 0].Value) != "")
                        {
                            ToastNotification.Show(this.Main, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.None);
                            return;
                        }
                    }
                }
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                // Only the Import button is disabled, not the whole form. That is enough to keep
                // RunWorkerAsync from being started twice, and the completion handler re-enables
                // the button.
                this.buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        #region CargarDataGridView

        /// <summary>
        /// Rebuilds the preview grid from DtSet on the UI thread. Row 0 becomes the tag row of
        /// combo boxes, and later code that reads tags by grid[i, 0] depends on this layout.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file, or a first row with no cells, leaves an empty grid.
                // buttonImport_Click and buttonX1_Click both return early on an empty grid.
                if (DtSet.Length == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                if (DtSet[0].Count == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                //Datagridview creation - Parte Segura
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                // separatorAsked stops the pair scan once the user has answered. separatorUsed
                // records a Yes so that the tag of column 0 is preset to ZONE_ID.
                bool separatorAsked = false;
                bool separatorUsed = false;
                #region PossibleHead
                // Looks for two identical rows longer than one character after trimming whose
                // cells all hold the same value. Such repeated rows are offered as block
                // separators between zones.
                for (int i = 0; i < DtSet.Length - 1; i++)
                {
                    for (int j = i + 1; j < DtSet.Length; j++)
                    {
                        string a = string.Join(" - ", DtSet[i]);
                        string b = string.Join(" - ", DtSet[j]);

                        if (a.Trim().Length > 1 && a == b)
                        {
                            // A row with a single cell is never offered, because Count > 1 is
                            // required.
                            bool SameValues = DtSet[i].Count > 1 && DtSet[i].Distinct().Count() == 1;
                            if (SameValues)
                            {
                                if (MessageBox.Show(new Form { TopMost = true }, "Would you like to use the row:\n" + a + "\nas separator?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    separatorUsed = true;
                                    separatorAsked = true;
                                    // On Yes, every separator row is removed and each remaining
                                    // row gets a new first cell counting the separators seen
                                    // before it. For example, rows r1, r2, S, r3, S, r4 become
                                    // "0"+r1, "0"+r2, "1"+r3, "2"+r4.
                                    List<List<string>> nextCM = new List<List<string>>();
                                    int dntcnt = 0;
                                    for (int c = 0; c < DtSet.Length; c++)
                                    {
                                        if (string.Join(" - ", DtSet[c]) == a)
                                        {
                                            dntcnt++;
                                            continue;
                                        }
                                        nextCM.Add(new List<string> { dntcnt.ToString() });
                                        nextCM.Last().AddRange(DtSet[c]);
                                    }
                                    DtSet = nextCM.ToArray();
                                }
                                else
                                {
                                    separatorAsked = true;
                                }
                            }

                        }
                        if (separatorAsked)
                        {
                            break;
                        }
                    }
                }
                #endregion

                // Column count comes from the first row only. Longer rows are cut in the preview.
                // A shorter row throws when its cells are filled, and the catch then clears the
                // grid.
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }
                // This single row becomes the tag row at index 0. The data rows are added below
                // it.
                this.dataGridView.Rows.Add(1);

                int inicioForHeader = 0;
                // With the header option, the first DtSet row names the columns and the data
                // starts at DtSet[1]. RowHeadersVisible also serves as the header-mode flag that
                // buttonX1_Click reads.
                if (this.checkBoxHeadersName.Checked == true)
                {
                    inicioForHeader = 1;
                    this.dataGridView.RowHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.RowHeadersVisible = false;
                }

                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                    cb.Items.Add(" ");
                    cb.Items.Add("X");
                    cb.Items.Add("Y");
                    cb.Items.Add("ZONE_ID");
                    cb.Value = cb.Items[0];
                    // After a separator split, column 0 holds the block counter, so it is
                    // preselected as ZONE_ID.
                    if (separatorUsed == true && i == 0)
                    {
                        cb.Value = cb.Items[3];
                    }
                    this.dataGridView[i, 0] = cb;
                    if (inicioForHeader == 1)
                    {
                        this.dataGridView.Columns[i].HeaderText = DtSet[0][i].ToString();
                    }
                }

                // The preview is capped at 30 data rows. For example, 100 rows give 1 tag row plus
                // 30 data rows, and the fill loop stops after i == 29. All of DtSet is still
                // imported.
                if (DtSet.Length > 30)
                {
                    this.dataGridView.Rows.Add(30);
                }
                else
                {
                    this.dataGridView.Rows.Add(DtSet.Length - inicioForHeader);
                }
                for (int i = 0; i < DtSet.Length - inicioForHeader; i++)
                {
                    for (int j = 0; j < DtSet[0].Count; j++)
                    {
                        this.dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i + inicioForHeader][j].ToString();
                    }
                    if (i == 29)
                    {
                        break;
                    }
                }
                this.dataGridView.Rows[0].ReadOnly = false;

                this.progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;

                // Sorting is disabled because a sort would move the tag row away from index 0,
                // which every reader of the tags assumes.
                foreach (DataGridViewColumn column in this.dataGridView.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (System.Exception ex)
            {
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        #region Security

        /// <summary>
        /// Runs on the worker thread and reads only extensions not already handled on the UI
        /// thread. If the read throws, DtSet keeps its earlier value and the completion handler
        /// shows that.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<string>[] result = new List<string>[0];

                string extension = Path.GetExtension(this.address).ToLower();
                if (extension != ".xlsx" && extension != ".str" && extension != ".dxf")
                {
                    // The reader takes only the first separator character and caps the row count
                    // at the configured total number of points.
                    FileOperations.resultListStringAndBoolLargeQtyPoints f = FileOperations.readTXTfile(this.address, this.seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                    result = f.result;
                    this.DtSet = new List<string>[0];
                    this.DtSet = result;
                    if (f.moreThanOneMillionPoints)
                    {
                        // The toast must be shown on the UI thread, so it is queued on Main with
                        // BeginInvoke.
                        this.Main.BeginInvoke(new Action(() => ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000, eToastGlowColor.None)));
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        #region UpdateCoordinates System
        /// <summary>
        /// Replaces the X and Y values in DtSet with values converted by the TransformCoordinates
        /// dialog. It then rebuilds the grid and restores the column tags the user had chosen.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.dataGridView.Rows.Count == 0)
                {
                    return;
                }

                int posX = -1, posY = -1;
                #region Validate
                // Saves the current tag of each column, so that the rebuilt grid can preselect the
                // same tags later.
                List<string> headers = new List<string>();
                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    headers.Add(dataGridView[i, 0].Value == null ? " " : dataGridView[i, 0].Value.ToString());
                }
                for (int i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    headers.Add(dataGridView[i, 0].Value == null ? " " : dataGridView[i, 0].Value.ToString());
                    try
                    {
                        if (this.dataGridView[i, 0].Value.ToString() == "X")
                        {
                            posX = i;
                        }
                        if (this.dataGridView[i, 0].Value.ToString() == "Y")
                        {
                            posY = i;
                        }
                        for (int j = i + 1; j < this.dataGridView.Columns.Count; j++)
                        {
                            try
                            {
                                // Any non-blank tag used in two columns stops the transform with
                                // the toast below.
                                if (this.dataGridView[i, 0].Value.ToString() == this.dataGridView[j, 0].Value.ToString() && this.dataGridView[i, 0].Value.ToString() != " " && this.dataGridView[i, 0].Value.ToString() != "")
                                {
                                    if (this.dataGridView[i, 0].Value.ToString() != "X" || this.dataGridView[i, 0].Value.ToString() != "Y")
                                    {
                                        ToastNotification.Show(this, "You can't to choose the same columns, 'X' or 'Y', two or more times...", null, 3000, eToastGlowColor.None);
                                        return;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                if (posX < 0 || posY < 0)
                {
                    ToastNotification.Show(this, "You must to choose 'X' and 'Y'...", null, 3000, eToastGlowColor.None);
                    return;
                }
                #endregion

                // pos collects the DtSet indices to drop, in ascending order, because the grid
                // rows are scanned from top to bottom.
                List<List<double>> values = new List<List<double>>();
                List<int> pos = new List<int>();
                // With the header option the first row of DtSet is the header and is not shown as
                // a grid row, so it is dropped and grid row i maps to DtSet row i.
                int inicioForHeader = this.dataGridView.RowHeadersVisible ? 1 : 0;
                if (inicioForHeader == 1)
                {
                    pos.Add(0);
                }
                // Only the previewed rows, at most 30, are checked for numeric X and Y. Rows
                // beyond the preview stay in DtSet unchecked.
                for (int i = 1; i < this.dataGridView.Rows.Count; i++)
                {
                    if (!NumberComaDotChoose.tryParse(this.dataGridView[posX, i].Value.ToString()) ||
                        !NumberComaDotChoose.tryParse(this.dataGridView[posY, i].Value.ToString()))
                    {
                        pos.Add(i - 1 + inicioForHeader);
                    }
                }
                List<List<string>> DtSetAux = this.DtSet.ToList();
                // Removing from the highest index down keeps the lower indices valid. For example,
                // pos [0, 3] removes index 3 first and then index 0.
                for (int i = pos.Count - 1; i >= 0; i--)
                {
                    DtSetAux.RemoveAt(pos[i]);
                }
                this.DtSet = DtSetAux.ToArray();
                // The values passed on are the raw file coordinates, not shifted by the initial
                // coordinates. Each row becomes a triple [x, y, 0].
                for (int i = 0; i < this.DtSet.Length; i++)
                {
                    values.Add(new List<double> { NumberComaDotChoose.DotComaSelection(this.DtSet[i][posX]), NumberComaDotChoose.DotComaSelection(this.DtSet[i][posY]), 0 });
                }

                this.Main.TransformCoordinates = new WinFormsGraphicsDevice.Controles.ImportAndExport.TransformCoordinates(this.Main, values);
                this.Main.TransformCoordinates.TopMost = true;
                // The dialog is modal, so the converted points are read from Main only after it
                // closes.
                this.Main.TransformCoordinates.ShowDialog(this.Main);
                values = this.Main.PointsChangeCoordinatesSystem;

                // An empty result means no transformed points came back, and DtSet keeps its
                // filtered but unconverted rows.
                if (values.Count == 0)
                {
                    return;
                }

                // Only the first converted point is checked for NaN or infinity. That single check
                // is taken as a sign that the whole conversion failed.
                if (double.IsNaN(values[0][0]) || double.IsInfinity(values[0][0]))
                {
                    MessageBox.Show("Was not possible change the system.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Converted point i is written back to DtSet row i with two decimals. This relies
                // on the dialog returning one point per row, in the same order.
                for (int i = 0; i < values.Count; i++)
                {
                    this.DtSet[i][posX] = string.Format("{0:0.00}", values[i][0]);
                    this.DtSet[i][posY] = string.Format("{0:0.00}", values[i][1]);
                }

                #region DataGriewView
                try
                {
                    if (DtSet.Length == 0)
                    {
                        this.dataGridView.Columns.Clear();
                        this.dataGridView.Rows.Clear();
                        this.progressBar.Visible = false;
                        this.Enabled = true;
                        return;
                    }

                    if (DtSet[0].Count == 0)
                    {
                        this.dataGridView.Columns.Clear();
                        this.dataGridView.Rows.Clear();
                        this.progressBar.Visible = false;
                        this.Enabled = true;
                        return;
                    }

                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();

                    //Datagridview creation - Parte Segura
                    this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                    }
                    this.dataGridView.Rows.Add(1);

                    // The header row has already been dropped from DtSet, so the grid is rebuilt
                    // without header mode. Import then treats DtSet[0] as data.
                    this.dataGridView.RowHeadersVisible = false;

                    for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add(" ");
                        cb.Items.Add("X");
                        cb.Items.Add("Y");
                        cb.Items.Add("ZONE_ID");

                        // Preselects the tag that was saved for this column, so X, Y and ZONE_ID
                        // stay on the same columns after the rebuild.
                        for (int i1 = 0; i1 < cb.Items.Count; i1++)
                        {
                            if (headers[i] == cb.Items[i1].ToString())
                            {
                                cb.Value = cb.Items[i1];
                                break;
                            }
                        }

                        this.dataGridView[i, 0] = cb;
                    }

                    if (DtSet.Length > 30)
                    {
                        this.dataGridView.Rows.Add(30);
                    }
                    else
                    {
                        // There is no header row here, so all of DtSet up to the 30-row cap is
                        // shown.
                        this.dataGridView.Rows.Add(DtSet.Length);
                    }
                    for (int i = 0; i < DtSet.Length; i++)
                    {
                        for (int j = 0; j < DtSet[0].Count; j++)
                        {
                            this.dataGridView.Rows[i + 1].Cells[j].Value = DtSet[i][j].ToString();
                        }
                        if (i == 29)
                        {
                            break;
                        }
                    }
                    this.dataGridView.Rows[0].ReadOnly = false;

                    this.progressBar.Value = 0;
                    this.progressBar.Visible = false;
                    this.Enabled = true;

                    foreach (DataGridViewColumn column in this.dataGridView.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                }
                catch (System.Exception ex)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                }
                #endregion
            }
            catch (Exception)
            {

            }
        }
        #endregion

        /// <summary>
        /// Re-reads the chosen file each time the separator text changes, as long as the box is
        /// checked. This gives a live preview of the new split.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked == true && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                if (this.address != "" && this.checkBoxUseSeparator.Checked == true)
                {
                    if (FileOperations.FileInUse(this.address) == true)
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.None);
                        return;
                    }
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    // Disabling the form blocks typing until the grid load completes. This keeps
                    // RunWorkerAsync from being called again while the worker is still busy.
                    this.Enabled = false;

                    List<string>[] result = new List<string>[0];
                    #region readfile
                    string extension = Path.GetExtension(this.address).ToLower();
                    switch (extension)
                    {
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations f = new FileOperations();
                            result = f.readXLSXfile(this.address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = result;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        case ".str":
                            this.DtSet = new List<string>[0];
                            surpacImport B = new surpacImport(this.Main, this.address, this);
                            B.ShowDialog(this);
                            break;
                        case ".dxf":
                            this.DtSet = new List<string>[0];
                            ReadDXF dxf = new ReadDXF(this.address, this.Main, this);
                            dxf.ShowDialog(this);
                            break;

                    }
                    // Starts the same grid load as buttonSelectFile_Click, using the separator
                    // just set.
                    this.CargarDataGridView.RunWorkerAsync();
                    #endregion
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }
    }
}
