/*
 * Loads a coordinate file into a preview grid, lets the user tag its columns as crest or toe X, Y
 * or Z through combo boxes in the grid's first row, and then turns the tagged rows into crest and
 * toe points on the terrain. Loading the form clicks the file button; that handler sets the
 * separator, reads .xlsx files itself or opens the DXF or Surpac forms, and then starts
 * CargarDataGridView. That worker reads any other extension as text into DtSet, and its completion
 * handler builds the preview. The Import button checks the tags and starts ImportBackgroundWorker,
 * which fills MyPointsCrest and MyPointsToe. Its completion handler either shows toastNotification
 * or adds the points to the terrain and closes the form.
 */
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Properties;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static WinFormsGraphicsDevice.Class.General_Class.FileOperations;
using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
using Bitmap = System.Drawing.Bitmap;
using PointF = System.Drawing.PointF;
using System.Reflection;
using Control = System.Windows.Forms.Control;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Xml.Serialization;
using DevComponents.AdvTree;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class ImportCrestToe : Form
    {
        // Declarar las variables y control de los threads: ---------------------
        string address;// Arcivo a trabajar
        /// <summary>
        /// Preview worker. Its DoWork reads the file only for extensions other than .xlsx, .dxf and
        /// .str, because those have already filled DtSet on the UI thread. Its completion handler
        /// always rebuilds the grid from DtSet.
        /// </summary>
        private BackgroundWorker CargarDataGridView;// Thread. Carga el dataGric con coordenadas. 
        /// <summary>
        /// Import worker. It is the only worker with a ProgressChanged handler, so it is the only
        /// one that moves progressBar while it runs.
        /// </summary>
        private BackgroundWorker ImportBackgroundWorker;// Thread para importar las coordenadas
        /// <summary>
        /// One list per file row, holding that row's fields as text. When checkBoxHeadersName is
        /// checked, entry 0 supplies the grid's header text. It is cleared to an empty array before
        /// the DXF and Surpac forms open, and the preview is built from whatever it holds once they
        /// return.
        /// </summary>
        public List<string>[] DtSet;// Coordenadas en la matriz provenientes del archivo.
        /// <summary>
        /// Filled by the import worker. X and Y are shifted by the configured initial coordinates,
        /// and Z comes from the file or from the terrain.
        /// </summary>
        private List<Vector3> MyPointsCrest;// Almacena los puntos con coordenadas XYZ o XY.
        private List<Vector3> MyPointsToe;// Almacena los puntos con coordenadas XYZ o XY.
        /// <summary>
        /// Set to a tab unless checkBoxUseSeparator is checked and textBoxSeparator is not empty.
        /// readTXTfile receives only its first character.
        /// </summary>
        private string seperatorChar = "";// Caracter que separa los campos en el archivo
        public Main Main;
        private List<double> initialValues = new List<double>();
        /// <summary>
        /// Set by the import worker when nothing can be imported. A non-empty value makes the
        /// completion handler show it, clear it and add no points.
        /// </summary>
        private string toastNotification = "";
        private List<boolPlusPosition> resultsBoolPlusPosition = new List<boolPlusPosition>(); // i - indice sobre el cual ha encontrado la altitud - j - posición real de donde debería ser la posición y altitud. 
        public bool messageBoreholeOut = true;
        //-----------------------------------------------------------------------

        public ImportCrestToe(Main Main)
        {
            this.Main = Main;
            InitializeComponent();

            // Thread que permite actualizar la barra de proceso durante la lectura de las coordenadas en el archivo ------
            this.CargarDataGridView = new BackgroundWorker();
            this.CargarDataGridView.WorkerReportsProgress = true;
            this.CargarDataGridView.DoWork += new DoWorkEventHandler(this.CargarDataGridView_DoWork);
            this.CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CargarDataGridView_RunWorkerCompleted);

            // Thread que permite importar coordenadas ---------------------
            this.ImportBackgroundWorker = new BackgroundWorker();
            this.ImportBackgroundWorker.WorkerReportsProgress = true;
            this.ImportBackgroundWorker.WorkerSupportsCancellation = true;
            this.ImportBackgroundWorker.DoWork += new DoWorkEventHandler(this.ImportBackgroundWorker_DoWork);
            this.ImportBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ImportBackgroundWorker_RunWorkerCompleted);
            // ProgressChanged is raised on the UI thread, so the handler below can set progressBar
            // directly.
            this.ImportBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.ImportBackgroundWorker_ProgressChanged);
        }

        // Cambiar la posicion de la barra que muestra el progreso de la tarea: ---------------
        private void ImportBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // The percentage is indexCol / DtSet.Length * 100, truncated. For 200 rows, row 50
                // reports 25, and the last row reports 99, not 100.
                this.progressBar.Value = e.ProgressPercentage;
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        //---------------------------------------------------------------------

        // Dibujar la coronas y el pie -------------------------------------------
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Desactivar la barra de proceso ---------
                this.progressBar.Visible = false;
                // Resetting the bar to 0 leaves it ready for another import if this attempt ends
                // with a toast.
                this.progressBar.Value = 0;
                this.Enabled = true;
                buttonImport.Enabled = true;
                //-----------------------------------------

                if (this.toastNotification != "")
                {
                    // The return happens before any terrain list is touched, so the form stays
                    // open and the user can change the tags and try again.
                    DevComponents.DotNetBar.ToastNotification.Show(this.Main, this.toastNotification);
                    this.toastNotification = "";
                    return;
                }



                // The question is asked only for the first new crest point, and only if crest
                // spheres already exist. Yes replaces both SphereCrest and Crest; No appends to
                // them. For example, 3 existing spheres, 5 new points and No give 8 spheres.
                for (int i = 0; i < MyPointsCrest.Count; i++)
                {
                    if (this.Main.getTerrain().CrestAndToe.SphereCrest.Count > 0 && i == 0)
                    {
                        if (MessageBox.Show("Delete previously crest data?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                            this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                        }
                    }

                    // Each point gets a sphere with the configured size and the crest colour, and
                    // the same vector is added to Crest. The sphere list and the point list
                    // therefore grow together with matching indexes.
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(MyPointsCrest[i], this.Main.getConfiguration().CrestAndToeSize, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(MyPointsCrest[i]);
                }

                // Toe points get their own replace-or-append question, independent of the answer
                // given for the crest.
                for (int i = 0; i < MyPointsToe.Count; i++)
                {
                    if (this.Main.getTerrain().CrestAndToe.SphereToe.Count > 0 && i == 0)
                    {
                        if (MessageBox.Show("Delete previously toe data?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();

                            this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                        }
                    }

                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(MyPointsToe[i], this.Main.getConfiguration().CrestAndToeSize, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(MyPointsToe[i]);
                }

                // Save PreserveOrder in crest and toe
                this.Main.getTerrain().CrestAndToe.PreserveOrder = this.checkBoxPreserveOrder.Checked;

                // update the vertices array and index array for vertex buffer data:
                this.Main.getTerrain().CrestAndToe.update();



                // The form closes only after the points, PreserveOrder and update() have all been
                // applied to the terrain.
                this.Close();
            }
            catch (System.Exception ex)
            {
                // Re-enables the form so that a failure here does not leave the dialog locked.
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

        }
        //-------------------------------------------------------------------------


        // Leer las coordenadas y completar la matriz
        private void ImportBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Grid column indexes for each tag; -1 means that no column carries the tag.
                int Xcol = -1, Ycol = -1, zcol = -1, Xcol1 = -1, Ycol1 = -1, zcol1 = -1;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    // Tags are read from the combo box cells in grid row 0. buttonImport_Click has
                    // already rejected repeated tags other than the blank one, so each case is met
                    // by at most one column.
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "X_CREST":
                            Xcol = i;
                            break;
                        case "Y_CREST":
                            Ycol = i;
                            break;
                        case "Z_CREST":
                            zcol = i;
                            break;
                        case "X_TOE":
                            Xcol1 = i;
                            break;
                        case "Y_TOE":
                            Ycol1 = i;
                            break;
                        case "Z_TOE":
                            zcol1 = i;
                            break;
                    }
                }

                // At least one complete X/Y pair is required. For example, tagging only X_CREST
                // and Y_TOE leaves both pairs incomplete and produces this toast.
                if ((Xcol == -1 || Ycol == -1) && (Xcol1 == -1 || Ycol1 == -1))
                {
                    this.toastNotification = "You must to choose X and Y columns...";
                    return;
                }

                // Crest points are read only when both crest X and crest Y columns are tagged. A
                // crest Z column on its own is not enough.
                bool CrestYN = false;
                if(Xcol != -1 && Ycol != -1)
                {
                    CrestYN = true;
                }
                   
                bool ToeYN = false;
                if(Xcol1 != -1 && Ycol1 != -1)
                {
                    ToeYN = true;
                }
                    

                MyPointsCrest = new List<Vector3>();
                MyPointsToe = new List<Vector3>();
                Vector3 Point;
                Vector3 Point1;

                // Walks every DtSet row, including a header row when there is one. The preview
                // shows only 30 rows, but the import covers the whole file. A row whose X or Y
                // field does not pass tryParse adds no point.
                for (int indexCol = 0; indexCol < DtSet.Length; indexCol++)
                {
                    this.ImportBackgroundWorker.ReportProgress((int)((indexCol / (double)DtSet.Length) * 100));

                    // Both fields must parse before DotComaSelection converts them. The configured
                    // initial coordinates are then subtracted; for example, an X of 1000 with an
                    // initial X of 900 gives 100.
                    if (CrestYN && NumberComaDotChoose.tryParse(DtSet[indexCol][Xcol]) && NumberComaDotChoose.tryParse(DtSet[indexCol][Ycol]))
                    {
                        // Z starts at 0 only as the input to GetXyzPosition, which looks up the
                        // point on the terrain.
                        Point = new Vector3
                        {
                            X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][Xcol]) - this.Main.getConfiguration().getInitialCoordinates()[0]),
                            Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][Ycol]) - this.Main.getConfiguration().getInitialCoordinates()[1]),
                            Z = 0f
                        };

                        // Se busca la altitud del punto en el terreno
                        boolPlusPosition point1 = GetXyzPosition(this.Main, Point);

                        // A point that the terrain lookup does not find is dropped, even when the
                        // file gives it a Z.
                        if (point1.founded)
                        {
                            // With no Z column, the point takes the terrain's position. With a Z
                            // that parses, X and Y are kept and the file's Z minus the third
                            // initial coordinate is used. A Z that does not parse falls back to
                            // the terrain position.
                            if (zcol == -1)
                            {
                                MyPointsCrest.Add(point1.position);
                            }
                            else
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[indexCol][zcol]))
                                {
                                    MyPointsCrest.Add(new Vector3(Point.X, Point.Y, (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][zcol]) - this.Main.getConfiguration().getInitialCoordinates()[2])));
                                }
                                else
                                {
                                    MyPointsCrest.Add(point1.position);
                                }
                            }
                        }
                    }

                    // Toe points use the same rules as crest points, but with the toe columns, and
                    // are read from the same row independently.
                    if (ToeYN && NumberComaDotChoose.tryParse(DtSet[indexCol][Xcol1]) && NumberComaDotChoose.tryParse(DtSet[indexCol][Ycol1]))
                    {
                        Point1 = new Vector3
                        {
                            X = (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][Xcol1]) - this.Main.getConfiguration().getInitialCoordinates()[0]),
                            Y = (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][Ycol1]) - this.Main.getConfiguration().getInitialCoordinates()[1]),
                            Z = 0f
                        };

                        // Se busca la altitud del punto en el terreno
                        boolPlusPosition point2 = GetXyzPosition(this.Main, Point1);

                        if (point2.founded)
                        {
                            if (zcol1 == -1)
                            {
                                MyPointsToe.Add(point2.position);
                            }
                            else
                            {
                                if (NumberComaDotChoose.tryParse(DtSet[indexCol][zcol1]))
                                {
                                    MyPointsToe.Add(new Vector3(Point1.X, Point1.Y, (float)(NumberComaDotChoose.DotComaSelection(DtSet[indexCol][zcol1]) - this.Main.getConfiguration().getInitialCoordinates()[2])));
                                }
                                else
                                {
                                    MyPointsToe.Add(point2.position);
                                }
                            }
                        }
                    }

                    // Reading stops once either list holds more than 10000 points, so that list
                    // can end with 10001 points.
                    if (MyPointsCrest.Count > 10000 || MyPointsToe.Count > 10000)
                    {
                        break;
                    }
                }

                // Every row was skipped or not found on the terrain; the toast tells the user, and
                // the completion handler adds nothing.
                if (MyPointsCrest.Count == 0 && MyPointsToe.Count == 0)
                {
                    this.toastNotification = "Minimum of 1 points...";
                    return;
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// button1 is also the form's CancelButton, so Escape closes the form as well.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ImportCrestToe_Load(object sender, EventArgs e)
        {
            // Adjusts the window to the display zoom before the file dialog appears.
            generalFunctions.AdjustWindowFixZoom(this, this.checkBoxUseSeparator);

            // The file dialog opens as soon as the form loads, so the user lands straight in file
            // selection.
            this.buttonSelectFile.PerformClick();
        }


        // Activar o desactivar el uso de separador de coordenadas en el archivo.
        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The separator box can be edited only while the checkbox is checked.
                this.textBoxSeparator.Enabled = this.checkBoxUseSeparator.Checked;

                if (!this.checkBoxUseSeparator.Checked)
                {
                    // Clearing the text raises textBoxSeparator_TextChanged. The checkbox is
                    // already unchecked by then, so that handler resets the separator to a tab
                    // without reloading the file.
                    this.textBoxSeparator.Text = "";
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }


        // Abrir el archivo: -------------------------------------------------
        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Configurar el separador de campos en el archivo.
                this.seperatorChar = "\t";
                // Same rule as in textBoxSeparator_TextChanged: a custom separator is used only
                // when it is enabled and not empty.
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }

                //Abrir el archivo que contiene las coordenadas
                OpenFileDialog Datos = new OpenFileDialog();
                Datos.FilterIndex = 0;

                //Evaluar que se haya seleccionado un archivo.
                if (Datos.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Si el archivo está siendo usado en otro proceso, no realiza la acción solicitada.
                    if (FileOperations.FileInUse(Datos.FileName))
                    {
                        // Returns before the form is disabled, so the user can pick another file
                        // right away.
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }

                    // The form stays disabled until CargarDataGridView_RunWorkerCompleted or the
                    // catch block below enables it again.
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    this.Enabled = false;

                    this.address = Datos.FileName;
                    List<string>[] Result;
                    string extension = Path.GetExtension(this.address);

                    // .dxf and .str open modal import forms, .xlsx is read here, and any other
                    // extension is left for the preview worker to read as delimited text.
                    switch (extension.ToLower())
                    {
                        case ".dxf":
                            this.Main.getProgressBarItem().Value = 50;
                            this.DtSet = new List<string>[0];
                            ReadDXF frmReadDXF = new ReadDXF(this.address, this.Main, this);
                            frmReadDXF.ShowDialog(this);
                            break;

                        case ".str":
                            this.Main.getProgressBarItem().Value = 50;
                            this.DtSet = new List<string>[0];
                            surpacImport surpacImport = new surpacImport(this.Main, this, null, Datos.FileName);
                            surpacImport.ShowDialog(this);
                            break;

                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileReader = new FileOperations();
                            Result = fileReader.readXLSXfile(this.address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = Result;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                    }
                    // The preview worker runs for every extension. For the three handled above its
                    // DoWork does nothing, and the completion handler simply shows what DtSet
                    // holds.
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                // Restores the bar and re-enables the form so that a failed read does not leave
                // the dialog locked.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }
        //------------------------------------------------------------


        // Leer las columnas asignadas y Ejecutar el thread de importar los datos al archivo -------------------
        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Si la tabla esta vacia sale del evento.
                if (dataGridView.Rows.Count == 0)
                {
                    // With no preview rows there are no tags to read.
                    return;
                }

                // Verificar que no exista duplicadas en las columnas seleccionadas:
                for (var i = 0; i < this.dataGridView.Columns.Count - 1; i++)
                {
                    // Compares the tag of every pair of columns in row 0. The blank " " tag may
                    // repeat; for example, tags X_CREST, " ", X_CREST conflict at columns 0 and 2.
                    for (var j = i + 1; j < this.dataGridView.Columns.Count; j++)
                    {
                        if (Convert.ToString(dataGridView[i, 0].Value) == Convert.ToString(dataGridView[j, 0].Value) && Convert.ToString(dataGridView[i, 0].Value) != " ")
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main, "You can't to choose the same columns two or more times...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                            return;
                        }
                    }
                }

                this.progressBar.Visible = true;
                this.progressBar.Value = 0;
                buttonImport.Enabled = false;

                // Only the Import button is disabled during the import. The completion handler
                // enables it again and resets the bar.
                this.ImportBackgroundWorker.RunWorkerAsync();

            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

        }
        //--------------------------------------------------------------------------------------------------------

        // Cargar en el dataGrid grafico la vista previa del archivo importado: -----------------------------------------------------
        private void CargarDataGridView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty DtSet, as left by a cancelled DXF or Surpac form or a failed read,
                // clears the grid and re-enables the form.
                if (this.DtSet.Length == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                // A first row with no fields gives no columns, so it is handled the same way.
                if (this.DtSet[0].Count == 0)
                {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                //Adicionar los nombres a las cabeceras de las columnas
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                // Editing starts as soon as a cell gets focus, so a tag combo box responds to a
                // single click.
                this.dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                //Adicionar los nombres de las columnas
                for (int i = 0; i < this.DtSet[0].Count; i++)
                {
                    // The column count comes from DtSet[0]; a later row with more fields has its
                    // extra fields left out of the preview.
                    this.dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                // Grid row 0 is kept for the tag combo boxes, so data rows start at grid row 1.
                this.dataGridView.Rows.Add(1);

                int Indice = 0;
                // Indice 1 makes DtSet[0] the header text and starts the data at DtSet[1].
                if (this.checkBoxHeadersName.Checked == true)
                {
                    Indice = 1;
                    this.dataGridView.RowHeadersVisible = true;
                }
                else
                {
                    this.dataGridView.RowHeadersVisible = false;
                }

                //llenar las celdas para punto y coordenada lineal como combobox
                for (int i = 0; i < this.dataGridView.Columns.Count; i++)
                {
                    DataGridViewComboBoxCell cbOpt = new DataGridViewComboBoxCell();
                    cbOpt.Items.Add(" ");
                    cbOpt.Items.Add("X_CREST");
                    cbOpt.Items.Add("Y_CREST");
                    cbOpt.Items.Add("Z_CREST");
                    cbOpt.Items.Add("X_TOE");
                    cbOpt.Items.Add("Y_TOE");
                    cbOpt.Items.Add("Z_TOE");

                    // Each column starts untagged with the blank item, which the import worker
                    // ignores.
                    cbOpt.Value = cbOpt.Items[0];

                    this.dataGridView[i, 0] = cbOpt;

                    if (Indice == 1)
                    {
                        this.dataGridView.Columns[i].HeaderText = this.DtSet[0][i].ToString();
                    }
                }

                // Muestra hasta 30 datos
                if (DtSet.Length > 30)
                {
                    // The preview is limited to 30 data rows. Without the cap, a file of 10 rows
                    // with a header adds 10 - 1 = 9 rows.
                    this.dataGridView.Rows.Add(30);
                }
                else
                {
                    this.dataGridView.Rows.Add(DtSet.Length - Indice);
                }

                // The break at indexRow 29 stops after 30 rows, matching the 30 rows added above.
                for (int indexRow = 0; indexRow < this.DtSet.Length - Indice; indexRow++)
                {
                    // The column count comes from DtSet[0]; a shorter later row fills only the
                    // cells it has.
                    for (int indexCol = 0; indexCol < DtSet[0].Count && indexCol < DtSet[indexRow + Indice].Count; indexCol++)
                    {
                        // The +1 skips the tag row, and the +Indice skips the header row in DtSet.
                        this.dataGridView.Rows[indexRow + 1].Cells[indexCol].Value = DtSet[indexRow + Indice][indexCol].ToString();
                    }

                    if (indexRow == 29)
                    {
                        break;
                    }
                }

                // Keeps the tag row editable so that the combo boxes can be changed.
                this.dataGridView.Rows[0].ReadOnly = false;
                progressBar.Value = 0;
                this.progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn c in this.dataGridView.Columns)
                {
                    // Turning off sorting keeps the tag row at the top; sorting would move it
                    // among the data rows.
                    c.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (System.Exception ex)
            {
                // Clears the half-built grid so that no tags remain from a failed preview.
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible = false;
                this.Enabled = true;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        //------------------------------------------------------------------------------------------

        // Carga las columnas del archivo en el arreglo ---------------------------------
        private void CargarDataGridView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // For .xlsx, .dxf and .str, DtSet was already filled on the UI thread, so nothing
                // is read here.
                List<string>[] Result = new List<string>[0];
                string extension = Path.GetExtension(this.address);
                switch (extension.ToLower())
                {
                    case ".xlsx":
                    case ".dxf":
                    case ".str":
                        break;
                    default:
                        // Only the first character of the separator is passed. The configured
                        // TotalNumberOfPoints limits how many points the reader returns.
                        resultListStringAndBoolLargeQtyPoints dataMatriz = FileOperations.readTXTfile(this.address, this.seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                        Result = dataMatriz.result;
                        this.DtSet = new List<string>[0];
                        this.DtSet = Result;
                        if (dataMatriz.moreThanOneMillionPoints == true)
                        {
                            // DoWork runs on a worker thread, so the toast is sent to the main
                            // window's UI thread through BeginInvoke.
                            this.Main.BeginInvoke(new MethodInvoker(() => DevComponents.DotNetBar.ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red)));
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        //---------------------------------------------------------------------

        //Leer y Cargar archivo usando el nuevo separador, selecionado seleccionado por el usuario.
        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Recomputes the separator from the current text each time the text changes.
                this.seperatorChar = "\t";
                if (this.checkBoxUseSeparator.Checked && this.textBoxSeparator.Text != "")
                {
                    this.seperatorChar = this.textBoxSeparator.Text;
                }


                // Reloads only after a file has been chosen and only while the custom separator is
                // on. Clearing the box when the checkbox is unchecked therefore does not reload.
                if (!string.IsNullOrEmpty(this.address) && this.checkBoxUseSeparator.Checked == true)
                {
                    // Si el archivo está siendo usado en otro proceso, no realiza la acción solicitada.
                    if (FileOperations.FileInUse(address))
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, "The file is being used...", null, 5000, DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }

                    this.progressBar.Visible = true;
                    this.progressBar.Value = 50;
                    this.Enabled = false;


                    List<string>[] Result = new List<string>[0];
                    string extension = Path.GetExtension(this.address);

                    switch (extension.ToLower())
                    {
                        // .xlsx is read again without using the separator, and .dxf reopens its
                        // import form. .str and other extensions fall through to the preview
                        // worker, which rereads only text files and leaves DtSet unchanged for
                        // .str.
                        case ".xlsx":
                            this.Main.getProgressBarItem().Value = 50;
                            FileOperations fileReader = new FileOperations();
                            Result = fileReader.readXLSXfile(this.address);
                            this.DtSet = new List<string>[0];
                            this.DtSet = Result;
                            this.Main.getProgressBarItem().Value = 0;
                            break;
                        case ".dxf":
                            this.Main.getProgressBarItem().Value = 50;
                            this.DtSet = new List<string>[0];
                            ReadDXF frmReadDXF = new ReadDXF(this.address, this.Main, this);
                            frmReadDXF.ShowDialog(this);
                            break;
                    }

                    // Rebuilds the preview grid from the reread DtSet.
                    this.CargarDataGridView.RunWorkerAsync();
                }

            }
            catch (System.Exception ex)
            {
                // Restores the bar and re-enables the form so that a failed reload does not leave
                // the dialog locked.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.Enabled = true;
            }
        }

    }
}
