/*
 * Loads a delimited text file or an .xlsx workbook into a preview grid, lets the user tag each
 * column as a cartridge field through a combo box in the grid's first row, then turns every file
 * row into a cartridge Explosives and inserts it into the database. Choosing a file, which Load
 * triggers at once, reads .xlsx directly and leaves text files to CargarDataGridView, whose
 * completion handler builds the grid from DtSet. Import starts ImportBackgroundWorker: DoWork
 * reads the column tags from row 0 and fills cartridges, or leaves a message in toastNotification,
 * and RunWorkerCompleted either shows that message or renames duplicates and inserts. DtSet,
 * address, seperatorChar and toastNotification are the state handed between the handlers and the
 * two workers.
 */
#nullable disable
using netDxf.Collections;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Controles.Import.Products
{
    public partial class importCartridge : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delimiter handed to the text reader as seperatorChar[0], so it must hold at least one
        /// character before a text load. It is reset before each load to tab, to the user's
        /// character when "Use separator" is on, or to a comma for .csv files.
        /// </summary>
        private string seperatorChar = "";

        /// <summary>
        /// Set by ImportBackgroundWorker_DoWork when it stops early. A non-empty value makes the
        /// completed handler show it, reset it to empty and skip insertion.
        /// </summary>
        private string toastNotification = "";
        


        /// <summary>
        /// Path read by CargarDataGridView_DoWork. It is assigned from the dialog or from
        /// addresUsed just before the worker starts.
        /// </summary>
        private string address;
        /// <summary>
        /// Last file picked in the dialog, kept so a separator change can reload it. It is empty
        /// until a file is picked, and while empty the separator handler does not reload.
        /// </summary>
        private string addresUsed = "";
        /// <summary>
        /// Reads text files off the UI thread and then fills the preview grid from DtSet. No
        /// ProgressChanged handler is attached, so progressBar keeps the value set before the run.
        /// </summary>
        private System.ComponentModel.BackgroundWorker CargarDataGridView;

        /// <summary>
        /// Parses the tagged rows into cartridges and reports progress to progressBar.
        /// </summary>
        private System.ComponentModel.BackgroundWorker ImportBackgroundWorker;

        /// <summary>
        /// File contents, one list of cell strings per file row. The file readers write it, the
        /// preview builder and the import parser read it, and row 0 is treated as header text when
        /// "Headers Name" is checked.
        /// </summary>
        private List<string>[] DtSet;

        /// <summary>
        /// Result of the last parse. It is replaced at the start of each parse and consumed by
        /// ImportBackgroundWorker_RunWorkerCompleted.
        /// </summary>
        private List<Explosives> cartridges = new List<Explosives>();
        /// <summary>
        /// Owning window. It supplies the configuration, the shared explosive list and the
        /// cartridge grid refresh, and it hosts the final toast after this form closes.
        /// </summary>
        public Main Main;

        public importCartridge(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            // Preview worker. Only DoWork and RunWorkerCompleted are wired.
            CargarDataGridView = new System.ComponentModel.BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress = true;
            CargarDataGridView.DoWork += new DoWorkEventHandler(CargarDataGridView_DoWork);
            CargarDataGridView.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);

            // Import worker. BackgroundWorker raises ProgressChanged on the UI thread, so DoWork's
            // ReportProgress calls can update progressBar safely.
            ImportBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress = true;
            ImportBackgroundWorker.WorkerSupportsCancellation = true;
            ImportBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            ImportBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            ImportBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);
        }

        #region FROM ADDRESS FILE TO DATAGRIDVIEW CONTROL (CARREGAR FILE)

        //THE FILE WILL BE SEND TO THE DATAGRIDVIEW CONTROL

        private void ImportBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // The value comes from DoWork as j / rows * 50, so the bar only spans 0 to 49. For
            // example, row 10 of 40 gives 12.
            try
            {
                progressBar.Value = e.ProgressPercentage;
            }
            catch (Exception error)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), error);
            }
        }
        private void ImportBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A non-empty message means DoWork stopped on a missing required column or a read
                // error, so nothing is inserted. It is cleared so the next run starts clean.
                if (toastNotification != "")
                {
                    ToastNotification.Show(this, toastNotification, null, 3000, eToastGlowColor.Red);
                    toastNotification = "";

                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;

                    return;
                }
                // Every parsed row failed a check, so there is nothing to insert. The form is
                // re-enabled so the user can change the tags and retry.
                if (cartridges.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any valid cartridge...", null, 3000, eToastGlowColor.Red);
                    toastNotification = "";

                    progressBar.Visible = false;
                    progressBar.Value = 0;
                    this.Enabled = true;
                    buttonImport.Enabled = true;

                    return;

                }

                // Cartridge-type explosives already stored. New names are checked against these so
                // no stored name is reused.
                var allNames = DatabaseExtraction.getExplosives().Where(x => x.TypeExplosive == Explosives.typeOfExplosive.cartridge).ToList();
                List<int> sameNames = new List<int>();
                // One counter per parsed cartridge, all starting at zero.
                sameNames = cartridges.Select(x => 0).ToList();

                // Each pair i < j with names equal ignoring case increments the later entry, so a
                // counter equals the number of earlier matches. For example, names A, a, A give 0,
                // 1, 2. Names are compared before any suffix is added.
                for (int i = 0; i < cartridges.Count - 1; i++)
                {
                    for (int j = i + 1; j < cartridges.Count; j++)
                    {
                        if (cartridges[j].ExplosiveName.ToLower() == cartridges[i].ExplosiveName.ToLower())
                        {
                            sameNames[j]++; 
                        }
                    }
                }

                // The first occurrence keeps its name, and later ones get their count as a suffix.
                // Continuing the example gives "A", "a(1)" and "A(2)".
                for (int i = 0; i < cartridges.Count; i++)
                {
                    if (sameNames[i] > 0)
                    {
                        cartridges[i].ExplosiveName = cartridges[i].ExplosiveName + "(" + sameNames[i].ToString() + ")";
                    }

                }


                // When a stored cartridge already has the name, the suffix starts at (2) and
                // rises, always built from the name as it stood before this loop. For example, if
                // "X" and "X(2)" are stored, the new one becomes "X(3)".
                for (int i = 0; i < cartridges.Count; i++)
                {
                    int sameQty = 1;
                    string name = cartridges[i].ExplosiveName;
                    while (allNames.Any(x => x.ExplosiveName.ToLower() == cartridges[i].ExplosiveName.ToLower()))
                    {
                        sameQty++;
                        cartridges[i].ExplosiveName = name + "(" + sameQty.ToString() + ")";
                    }
                    // Only cartridges the database accepted are added to Main.AllExplosives, so
                    // the in-memory list stays in step with the database.
                    if (DatabaseInserction.tryInsertNewExplosive(cartridges[i])) this.Main.AllExplosives.Add(cartridges[i]);
                }

                // The main cartridge grid is refreshed before this form closes. The toast is shown
                // on Main because this form is about to close.
                Main.fillDatagridCartridge();

                ToastNotification.Show(this.Main, "Cartridges inserted...", null, 3000, eToastGlowColor.Red);
                Close();
            }
            catch (Exception ex)
            {
                // On failure, the form and the import button are re-enabled so the user can try
                // again.
                this.Enabled = true;
                buttonImport.Enabled = true;

                ToastNotification.Show(this.Main, ex.Message, null, 3000, eToastGlowColor.Red);

                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }

        }

        /// <summary>
        /// Each field's column index is taken from the combo value in grid row 0, and -1 means the
        /// field was not tagged. buttonImport_Click rejects duplicate tags, so each index is set at
        /// most once.
        /// </summary>
        private void ImportBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                int nameId = -1;
                int lengthdId = -1;
                int diameterId = -1;
                int rwsId = -1;
                int weightId = -1;
                int priceId = -1;
                int descountId = -1;
                int unitId = -1;
                int crushingId = -1;
                int densityId = -1;
                int effEnergyId = -1;

                for (int i = 0; i < dataGridView.Columns.Count; i++)
                {
                    // An untouched combo holds " ", which matches no case.
                    switch (dataGridView[i, 0].Value.ToString())
                    {
                        case "NAME":
                            nameId = i;
                            break;
                        case "LENGTH_(mm)":
                            lengthdId = i;
                            break;
                        case "DIAMETER_(mm)":
                            diameterId = i;
                            break;
                        case "RWS":
                            rwsId = i;
                            break;
                        case "WEIGHT_(g)":
                            weightId = i;
                            break;
                        case "DENSITY_(g/cm³)":
                            densityId = i;
                            break;
                        case "PRICE":
                            priceId = i;
                            break;
                        case "DISCOUNT":
                            descountId = i;
                            break;
                        case "UNITorKILO":
                            unitId = i;
                            break;
                        case "PACKING_FACTOR":
                            crushingId = i;
                            break;
                        case "EFFECTIVE_ENERGY":
                            effEnergyId = i;
                            break;
                        default:
                            break;
                    }
                }

                // Name, length, diameter and weight must be tagged. Returning with a message stops
                // the parse before cartridges is reset, and the completed handler inserts nothing.
                if (nameId == -1)
                {
                    toastNotification = "You must to choose the column NAME...";
                    return;
                }

                if (lengthdId == -1)
                {
                    toastNotification = "You must to choose the column LENGTH...";
                    return;
                }

                if (diameterId == -1)
                {
                    toastNotification = "You must to choose the column DIAMETER...";
                    return;
                }

                if (weightId == -1)
                {
                    toastNotification = "You must to choose the column WEIGHT...";
                    return;
                }
                // Reset so rows from an earlier run are not inserted again.
                cartridges = new List<Explosives>();

                
                // Every DtSet row is parsed, including a header row when one is present. A row
                // that fails any check is dropped silently and the loop goes on.
                for (int j = 0; j < DtSet.Length; j++)
                {
                    Explosives newExplosive = new Explosives();
                    newExplosive.TypeExplosive = Explosives.typeOfExplosive.cartridge;
                    // Progress covers half the bar over the rows. For example, with 200 rows, row
                    // 100 reports 25.
                    ImportBackgroundWorker.ReportProgress((int)((j / (double)DtSet.Length) * 50));

                    // isOk chains the checks: each field is handled only while all earlier fields
                    // of the row succeeded.
                    bool isOk = true;


                    if (isOk)
                    {
                        if (nameId != -1)
                        {
                            // Spaces and apostrophes are stripped, and the result must be longer
                            // than 3 characters. For example, "Emul 70" becomes "Emul70" and is
                            // kept, while "A B'C" becomes "ABC" and the row is dropped.
                            if (DtSet[j][nameId].Replace(" ", "").Replace("'","").Length > 3)
                            {
                                newExplosive.ExplosiveName = DtSet[j][nameId].Replace(" ", "").Replace("'", ""); 
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            isOk = false;
                            toastNotification = "You must to choose the columns NAME...";
                            return;
                        }
                    }
                    if (isOk)
                    {
                        if (lengthdId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][lengthdId]))
                            {
                                // Length is read in millimetres and stored in metres, rounded to 3
                                // decimals. For example, "250" becomes 0.25, while "0.4" rounds to
                                // 0 and drops the row even though the value is still assigned.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][lengthdId]) / 1000, 3);

                                if (tryGet < 0.001)
                                {
                                    isOk = false;
                                }

                                newExplosive.Length = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            isOk = false;
                            toastNotification = "You must to choose the columns LENGTH...";
                            return;
                        }
                    }

                    if (isOk)
                    {
                        if (diameterId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][diameterId]))
                            {
                                // Diameter is converted from millimetres to metres like length.
                                // Unlike length, a result below 0.001 is raised to 0.001 instead
                                // of dropping the row, so "0.3" becomes 0.001.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][diameterId]) / 1000, 3);

                                if (tryGet < 0.001)
                                {
                                    tryGet = 0.001;
                                }

                                newExplosive.Width = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            isOk = false;
                            toastNotification = "You must to choose the columns DIAMETER...";
                            return;
                        }

                    }

                    if (isOk)
                    {
                        if (weightId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][weightId]))
                            {
                                // Weight is converted from grams to kilograms, rounded to 3
                                // decimals, and negatives become 0. For example, "500" becomes
                                // 0.5.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][weightId]) / 1000, 3);
                                if (tryGet < 0)
                                {
                                    tryGet = 0;
                                }
                                newExplosive.Weight = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            isOk = false;
                            toastNotification = "You must to choose the columns WEIGHT...";
                            return;
                        }
                    }

                    if (isOk)
                    {
                        if (rwsId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][rwsId]))
                            {
                                // RWS is rounded to a whole number and negatives become 0. An
                                // untagged RWS column defaults to 100, while an unreadable value
                                // drops the row.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][rwsId]), 0);
                                if (tryGet < 0)
                                {
                                    tryGet = 0;
                                }
                                newExplosive.Rws = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            newExplosive.Rws = 100;
                        }
                    }

                    if (isOk)
                    {
                        if (priceId != -1)
                        {

                            if (NumberComaDotChoose.tryParse(DtSet[j][priceId]))
                            {
                                // Price is rounded to 2 decimals. When the UNITorKILO cell reads
                                // "unit" in any case, the price is divided by the weight in
                                // kilograms. For example, 1.50 per unit at 0.5 kg gives 3.00. Any
                                // exception in this lookup is swallowed and the price is kept as
                                // read.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][priceId]), 2);
                                try
                                {
                                    if (unitId != -1 && DtSet[j][unitId].ToString().ToLower() == "unit")
                                    {
                                        tryGet = tryGet / newExplosive.Weight;
                                    }
                                }
                                catch { }
                                if (tryGet < 0)
                                {
                                    tryGet = 0;
                                }

                                newExplosive.Price = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            newExplosive.Price = 0;
                        }
                    }

                    if (isOk)
                    {
                        if (descountId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][descountId]))
                            {
                                // Discount is rounded to 1 decimal and clamped to 0..100. An
                                // untagged discount column gives 0.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][descountId]), 1);

                                if (tryGet < 0)
                                {
                                    tryGet = 0;
                                }

                                if (tryGet > 100)
                                {
                                    tryGet = 100;
                                }

                                newExplosive.Descount = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            newExplosive.Descount = 0;
                        }
                    }


                    if (isOk)
                    {
                        if (crushingId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][crushingId]))
                            {
                                // The PACKING_FACTOR column is stored in Crushing, rounded to 1
                                // decimal and clamped to 0..70. An untagged column gives 0.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][crushingId]), 1);

                                if (tryGet < 0)
                                {
                                    tryGet = 0;
                                }

                                if (tryGet > 70)
                                {
                                    tryGet = 70;
                                }

                                newExplosive.Crushing = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            newExplosive.Crushing = 0;
                        }
                    }

                    if (isOk)
                    {
                        if (densityId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][densityId]))
                            {
                                // Density is rounded to 3 decimals and clamped to 0.1..10. When
                                // the column is untagged, updateMyDensity is called instead, after
                                // length, diameter and weight are already assigned.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][densityId]), 3);

                                if (tryGet < 0.1)
                                {
                                    tryGet = 0.1;
                                }

                                if (tryGet > 10)
                                {
                                    tryGet = 10;
                                }
                                newExplosive.Density = tryGet;
                            }
                            else
                            {
                                isOk = false;
                            }

                        }
                        else
                        {
                            newExplosive.updateMyDensity();
                        }
                    }

                    if (isOk)
                    {
                        if (effEnergyId != -1)
                        {
                            if (NumberComaDotChoose.tryParse(DtSet[j][effEnergyId]))
                            {
                                // Effective energy is clamped to 1..100000. An untagged column or
                                // an unreadable value both fall back to 2200, so this field never
                                // drops a row.
                                var tryGet = Math.Round(NumberComaDotChoose.DotComaSelection(DtSet[j][effEnergyId]), 3);

                                if (tryGet < 1)
                                {
                                    tryGet = 1;
                                }

                                if (tryGet > 100000)
                                {
                                    tryGet = 100000;
                                }
                                newExplosive.EffectiveEnergy = tryGet;
                            }
                            else
                            {
                                newExplosive.EffectiveEnergy = 2200;
                            }

                        }
                        else
                        {
                            newExplosive.EffectiveEnergy = 2200;
                        }
                    }

                    if (isOk)
                    {
                        // Only rows that passed every check reach the list.
                        cartridges.Add(newExplosive);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, such as reading a tagged index beyond a short row, ends the whole
                // parse. The message stops the completed handler before it inserts anything.
                toastNotification = "The file could not be imported: " + ex.Message;
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Row 0 of the preview holds the tagging combos, and the rows below show at most 30 file
        /// rows as read-only text.
        /// </summary>
        private void CargarDataGridView_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty file, or a first row with no cells, leaves an empty grid. The form is
                // still re-enabled so another file can be chosen.
                if (DtSet.Length == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                if (DtSet[0].Count == 0)
                {
                    dataGridView.Columns.Clear();
                    dataGridView.Rows.Clear();
                    progressBar.Visible = false;
                    this.Enabled = true;
                    return;
                }

                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;

                //FIRST OF ALL CREATES THE COLUMNS
                for (int i = 0; i < DtSet[0].Count; i++)
                {
                    // The column count comes from the first file row. A later row with fewer cells
                    // throws and goes to the catch, which clears the grid.
                    dataGridView.Columns.Add("Col" + i.ToString(), "Column" + i.ToString());
                }

                // Row 0 is reserved for the tagging combos.
                dataGridView.Rows.Add(1);
                int initI = 0;
                // With headers on, DtSet[0] becomes the column header text and the data starts at
                // DtSet[1].
                if (checkBoxHeadersName.Checked)
                {
                    initI = 1;
                    dataGridView.ColumnHeadersVisible = true;
                }
                else
                {
                    dataGridView.ColumnHeadersVisible = false;
                }
                //GENERATES THE COMBOBOX IN ORDER TO DEFINE THE COLUMN NAME
                for (int j = 0; j < dataGridView.Columns.Count; j++)
                {
                    // Each column gets its own combo. The default " " means untagged, and both the
                    // import and the duplicate check ignore it.
                    DataGridViewComboBoxCell dataGridViewComboBoxCell = new DataGridViewComboBoxCell();
                    dataGridViewComboBoxCell.Items.Add(" ");
                    dataGridViewComboBoxCell.Items.Add("NAME");
                    dataGridViewComboBoxCell.Items.Add("LENGTH_(mm)");
                    dataGridViewComboBoxCell.Items.Add("DIAMETER_(mm)");
                    dataGridViewComboBoxCell.Items.Add("RWS");
                    dataGridViewComboBoxCell.Items.Add("WEIGHT_(g)");
                    dataGridViewComboBoxCell.Items.Add("DENSITY_(g/cm³)");
                    dataGridViewComboBoxCell.Items.Add("PRICE");
                    dataGridViewComboBoxCell.Items.Add("UNITorKILO");
                    dataGridViewComboBoxCell.Items.Add("DISCOUNT");
                    dataGridViewComboBoxCell.Items.Add("EFFECTIVE_ENERGY");
                    dataGridViewComboBoxCell.Value = dataGridViewComboBoxCell.Items[0];
                    dataGridView[j, 0] = dataGridViewComboBoxCell;
                    if(initI == 1)
                    {
                        dataGridView.Columns[j].HeaderText = DtSet[0][j].ToString();
                    }
                }

                
                // Grid rows are sized for the preview, and the fill loop stops after file row 29.
                // For example, with headers on and 10 lines, 9 rows show DtSet[1..9]. With 100
                // lines, 30 rows are added and DtSet[1..29] fills 29 of them.
                if (DtSet.Length > 30)
                {
                    dataGridView.Rows.Add(30);
                }
                else
                {
                    dataGridView.Rows.Add(DtSet.Length - initI);
                }

                //FILLS THE DATAGRIDVIEW WITH THE DATA OF THE DTSET OF THE LIST STRING
                for (int j = initI; j < DtSet.Length; j++)
                {
                    for (int i = 0; i < DtSet[0].Count; i++)
                    {
                        // The offset skips the combo row. With headers on, DtSet[1] lands in grid
                        // row 1.
                        dataGridView.Rows[j + 1 - initI].Cells[i].Value = DtSet[j][i].ToString();
                    }
                    // Data rows are read-only, so only the combo row is editable, and EditOnEnter
                    // opens a combo on the first click.
                    dataGridView.Rows[j + 1 - initI].ReadOnly = true;

                    if (j == 29) break;
                }
                progressBar.Value = 0;
                progressBar.Visible = false;
                this.Enabled = true;

                foreach (DataGridViewColumn dColumn in dataGridView.Columns)
                {
                    // Sorting is turned off so the combo row cannot be moved away from row 0,
                    // where the import expects it.
                    dColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                // Clearing the rows makes buttonImport_Click return without doing anything until a
                // file loads correctly.
                dataGridView.Columns.Clear();
                dataGridView.Rows.Clear();
                progressBar.Visible = false;
                this.Enabled = true;

                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        } // AFTER FINISHED LOAD THE FILE IN DATASET LIST STRING, THE SYSTEM LOAD THE DATAGRIDVIEW CONTROL

        /// <summary>
        /// Runs off the UI thread and reads only non-.xlsx files, because .xlsx is already loaded
        /// into DtSet by the caller. TotalNumberOfPoints from Main's configuration is passed as the
        /// read limit.
        /// </summary>
        private void CargarDataGridView_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                List<string>[] dt = new List<string>[0];
                if (Path.GetExtension(address).ToLower() != ".xlsx") //LOADS A COMMMON FILE
                {
                    var tryGetData = FileOperations.readTXTfile(address, seperatorChar[0], this.Main.getConfiguration().TotalNumberOfPoints);
                    dt = tryGetData.result;

                    DtSet = new List<string>[0];
                    DtSet = dt;

                    if (tryGetData.moreThanOneMillionPoints)
                    {
                        // This runs on the worker thread, so the toast is posted to Main's UI
                        // thread through BeginInvoke.
                        this.Main.BeginInvoke(new Action(() => DevComponents.DotNetBar.ToastNotification.Show(this.Main, "The file is too large to import, some points will no be imported...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red)));
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }
        #endregion

        private void buttonSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                // Tab is the default. A character typed with "Use separator" on replaces it, and
                // .csv later forces a comma over either.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }

                OpenFileDialog diagOpen = new OpenFileDialog();
                diagOpen.FilterIndex = 0;
                if (diagOpen.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Stored before the in-use check, so a later separator change still targets
                    // this file.
                    addresUsed = diagOpen.FileName;
                    if (FileOperations.FileInUse(diagOpen.FileName))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);
                        return;
                    }

                    if (Path.GetExtension(diagOpen.FileName).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }



                    // The form stays disabled during the load, and
                    // CargarDataGridView_RunWorkerCompleted re-enables it on every path.
                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    address = diagOpen.FileName;


                    List<string>[] dt = new List<string>[0];
                    // .xlsx is read here on the UI thread while Main's progress item shows 50. The
                    // worker started afterwards skips this file type and only builds the grid.
                    if (Path.GetExtension(address).ToLower() == ".xlsx") //LOADS XLSX FILES
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations clsFileOperations = new FileOperations();
                        dt = clsFileOperations.readXLSXfile(address);

                        DtSet = new List<string>[0];
                        DtSet = dt;
                        this.Main.getProgressBarItem().Value = 0;
                    }

                    //GENERATES THE TABLE, USING THE DTSET AS SOURCE
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // A failed read or dialog leaves the form usable again.
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }

        private void checkBoxUseSeparator_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecking clears the text, which raises TextChanged. With the box unchecked,
                // that handler only resets the separator to tab and does not reload.
                textBoxSeparator.Enabled = checkBoxUseSeparator.Checked;
                if (!checkBoxUseSeparator.Checked)
                {
                    textBoxSeparator.Text = "";
                }
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            try
            {
                // No file has been previewed yet.
                if (dataGridView.Rows.Count == 0)
                {
                    return;
                }

                // Every pair of row 0 combos is compared, and any tag other than " " used twice
                // stops the import. For example, two columns both tagged NAME are rejected.
                for (int j = 0; j < dataGridView.Columns.Count - 1; j++)
                {
                    for (int i = j + 1; i < dataGridView.Columns.Count; i++)
                    {
                        if (Convert.ToString(dataGridView[j, 0].Value) == Convert.ToString(dataGridView[i, 0].Value) && Convert.ToString(dataGridView[j, 0].Value) != " ")
                        {
                            ToastNotification.Show(this, "You can't to choose the same columns two or more times...", null, 3000, eToastGlowColor.Red);
                            return;
                        }
                    }
                }

                progressBar.Visible = true;
                progressBar.Value = 0;
                // The button stays disabled until the completed handler re-enables it after a
                // failure or the form closes.
                buttonImport.Enabled = false;
                ImportBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// button1 is also the form's CancelButton, so pressing Esc closes the form the same way.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void importDetonators_Load(object sender, EventArgs e)
        {
            // Opening the form goes straight to the file dialog.
            buttonSelectFile.PerformClick();
        }

        private void textBoxSeparator_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same separator rule as buttonSelectFile_Click. The text box holds at most one
                // character.
                seperatorChar = "\t";
                if (checkBoxUseSeparator.Checked && textBoxSeparator.Text != "")
                {
                    seperatorChar = textBoxSeparator.Text;
                }

                //TO RE-RUN THE FUNCTION WITH THE NEW SEPARATOR
                if (addresUsed != "" && checkBoxUseSeparator.Checked)
                {
                    if (FileOperations.FileInUse(addresUsed))
                    {
                        ToastNotification.Show(this, "The file is being used...", null, 5000, eToastGlowColor.Red);
                        return;
                    }

                    if (Path.GetExtension(addresUsed).ToLower() == ".csv")
                    {
                        seperatorChar = ",";
                    }

                    progressBar.Visible = true;
                    progressBar.Value = 50;
                    this.Enabled = false;
                    address = addresUsed;


                    List<string>[] dt = new List<string>[0];
                    // .xlsx is read on the UI thread here as well, while text files are left to
                    // the worker.
                    if (Path.GetExtension(address).ToLower() == ".xlsx") //LOADS XLSX FILES
                    {
                        this.Main.getProgressBarItem().Value = 50;
                        FileOperations clsFileOperations = new FileOperations();
                        dt = clsFileOperations.readXLSXfile(address);

                        DtSet = new List<string>[0];
                        DtSet = dt;
                        this.Main.getProgressBarItem().Value = 0;
                    }

                    //GENERATES THE TABLE, USING THE DTSET AS SOURCE
                    CargarDataGridView.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // A failed reload leaves the form usable again.
                ErrorManagement.receiveNewError(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                progressBar.Visible = false;
                progressBar.Value = 0;
                this.Enabled = true;
            }
        }


        /// <summary>
        /// Left empty because the header checkbox is read only when the preview is built, so
        /// toggling it takes effect on the next load.
        /// </summary>
        private void checkBoxHeadersName_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
