/*
 * Lets the user choose a delimited text, CSV or XLSX file, preview its first rows in a grid and
 * map each column to a bulk explosive field, then parses every file row into bulk explosives and
 * inserts them into the database. Loading the form opens the file dialog at once; the chosen file
 * is read into DtSet, directly for .xlsx or by the CargarDataGridView worker otherwise, and that
 * worker's completion builds the grid, whose first row holds one combo box per column for the
 * mapping. The import button checks the mapping and starts ImportBackgroundWorker, which turns
 * DtSet rows into the bulks list; its completion renames clashing names, inserts each bulk,
 * refreshes Main and closes. The fields address, seperatorChar, DtSet, bulks and toastNotification
 * carry data from one step to the next, so a file must be loaded and previewed before importing.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Error_Class;

namespace WinFormsGraphicsDevice.Controles.Import.Products {
    public partial class importBulk:Form {
        /// <summary>
        /// Path read by CargarDataGridView_DoWork; it is set just before the worker is started.
        /// </summary>
        private string address;
        private System.ComponentModel.BackgroundWorker CargarDataGridView;
        private System.ComponentModel.BackgroundWorker ImportBackgroundWorker;
        /// <summary>
        /// Only the first character is passed to the text reader; both the select-file and
        /// separator handlers set it to tab, the user's character or a comma for .csv before each
        /// read.
        /// </summary>
        private  string seperatorChar="";  
        /// <summary>
        /// One list of cell strings per file row; when the headers box is checked, row 0 holds the
        /// header names.
        /// </summary>
        private  System.Collections.Generic.List<string>[] DtSet;
        /// <summary>
        /// Rebuilt by ImportBackgroundWorker_DoWork and consumed by its completion handler.
        /// </summary>
        private  System.Collections.Generic.List<Class.Elements_Class.Explosives> bulks=new System.Collections.Generic.List<Class.Elements_Class.Explosives>();
        /// <summary>
        /// Carries an error message from the import worker to its completion; empty means parsing
        /// finished without a blocking error.
        /// </summary>
        private string toastNotification="";
        /// <summary>
        /// Last file chosen in the dialog; it is kept even when the file is refused as in use, so a
        /// later separator change can re-read it.
        /// </summary>
        private string addresUsed="";
        /// <summary>
        /// Owner form, used for configuration, its progress bar item, its explosives list, its bulk
        /// grid refresh and toasts shown after this form closes.
        /// </summary>
        public Main Main=null;

        public importBulk(Main Main) {
            this.Main=Main;
            InitializeComponent();
            // Preview worker: DoWork reads text files off the UI thread and the completion handler
            // builds the grid.
            CargarDataGridView=new System.ComponentModel.BackgroundWorker();
            CargarDataGridView.WorkerReportsProgress=true;
            CargarDataGridView.DoWork+=new System.ComponentModel.DoWorkEventHandler(CargarDataGridView_DoWork);
            CargarDataGridView.RunWorkerCompleted+=new System.ComponentModel.RunWorkerCompletedEventHandler(CargarDataGridView_RunWorkerCompleted);
            // Import worker: DoWork parses rows and reports progress, which the ProgressChanged
            // handler writes to progressBar on the UI thread.
            ImportBackgroundWorker=new System.ComponentModel.BackgroundWorker();
            ImportBackgroundWorker.WorkerReportsProgress=true;
            ImportBackgroundWorker.WorkerSupportsCancellation=true;
            ImportBackgroundWorker.DoWork+=new System.ComponentModel.DoWorkEventHandler(ImportBackgroundWorker_DoWork);
            ImportBackgroundWorker.RunWorkerCompleted+=new System.ComponentModel.RunWorkerCompletedEventHandler(ImportBackgroundWorker_RunWorkerCompleted);
            ImportBackgroundWorker.ProgressChanged+=new System.ComponentModel.ProgressChangedEventHandler(ImportBackgroundWorker_ProgressChanged);
        }

        /// <summary>
        /// ImportBackgroundWorker_ProgressChanged
        /// </summary>
        private  void ImportBackgroundWorker_ProgressChanged(object sender,System.ComponentModel.ProgressChangedEventArgs e) {
            try {
                // DoWork scales progress by 50, so the bar stays below half while parsing; for
                // example row 10 of 40 reports 12.
                this.progressBar.Value=e.ProgressPercentage;

            }catch(Exception error) {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }
        
        /// <summary>
        /// ImportBackgroundWorker_RunWorkerCompleted
        /// </summary>
        private  void ImportBackgroundWorker_RunWorkerCompleted(object sender,System.ComponentModel.RunWorkerCompletedEventArgs e) {
            try {
                // A message here means the worker stopped on a missing NAME or DENSITY mapping or
                // on an error while reading the rows, so nothing is saved. The message is cleared
                // so the next attempt starts clean, and the controls disabled by
                // buttonImport_Click are re-enabled.
                if(this.toastNotification!="") {
                    DevComponents.DotNetBar.ToastNotification.Show(this,toastNotification,null,3000,DevComponents.DotNetBar.eToastGlowColor.Red);
                    this.toastNotification="";
                    this.progressBar.Visible=false;
                    this.progressBar.Value=0;
                    this.Enabled=true;
                    this.buttonImport.Enabled=true;
                    return;
                }
                // Reached when parsing raised no message but every row failed validation, or the
                // file had no rows.
                if(bulks.Count==0) {
                    DevComponents.DotNetBar.ToastNotification.Show(this,"You don't have any valid bulk...",null,3000,DevComponents.DotNetBar.eToastGlowColor.Red);
                    this.toastNotification="";
                    this.progressBar.Visible=false;
                    this.progressBar.Value=0;
                    this.Enabled=true;
                    this.buttonImport.Enabled=true;
                    return;
                }
                // Bulk explosives already in the database, loaded once here and used below to
                // rename clashing names.
                var queryLocation=Class.Database.DatabaseExtraction.getExplosives().Where(x=>x.TypeExplosive==Class.Elements_Class.Explosives.typeOfExplosive.bulk).ToList();
                var qtyRepeated=new System.Collections.Generic.List<int>();
                // One counter per bulk, all starting at zero.
                qtyRepeated=bulks.Select(x=>0).ToList();
                // For each entry, counts how many earlier entries share its name ignoring case, so
                // the first occurrence keeps its name; names A, a, A give counters 0, 1, 2.
                for (int i=0;i<bulks.Count-1;i++) {
                    for (int j=i+1;j<bulks.Count;j++) {
                        if(bulks[j].ExplosiveName.ToLower()==bulks[i].ExplosiveName.ToLower()) {
                            qtyRepeated[j]++;
                        }
                    }
                }
                // Suffixes are added only after counting, so the comparisons above see the
                // unsuffixed names; the example above becomes A, a(1), A(2).
                for (int i=0;i<bulks.Count;i++) {
                    if(qtyRepeated[i]>0) {
                        bulks[i].ExplosiveName+="("+qtyRepeated[i]+")";
                    }
                }
                // Length, width and weight are fixed to 1 for every imported bulk.
                for(int i=0;i<this.bulks.Count;i++) {
                    this.bulks[i].Length=1;
                    this.bulks[i].Width=1;
                    this.bulks[i].Weight=1;

                    // Base name kept so each retry builds a fresh suffix instead of stacking them;
                    // if the database holds Anfo and Anfo(2), Anfo becomes Anfo(3).
                    int es=1;
                    var nametemp=this.bulks[i].ExplosiveName;
                    while(queryLocation.Any(x=>x.ExplosiveName.ToLower()==this.bulks[i].ExplosiveName.ToLower())) {
                                
                        es++;
                        this.bulks[i].ExplosiveName=nametemp+"("+es+")";
                    }

                    // The bulk is added to Main's list only when the insert reports success; a
                    // failed insert is skipped and the loop continues.
                    if(Class.Database.DatabaseInserction.tryInsertNewExplosive(this.bulks[i])){
                        this.Main.AllExplosives.Add(this.bulks[i]);
                    }

                }

                // Main's grid is refreshed and the toast is shown on Main because this form closes
                // next.
                this.Main.fillDatagridBulk();
                DevComponents.DotNetBar.ToastNotification.Show(this.Main,"Bulks inserted...",null,3000,DevComponents.DotNetBar.eToastGlowColor.Red);
                this.Close();

            }catch(Exception error) {
                // On failure the form stays open and usable so the user can retry.
                this.Enabled=true;
                this.buttonImport.Enabled=true;
                DevComponents.DotNetBar.ToastNotification.Show(this.Main,error.Message,null,3000,DevComponents.DotNetBar.eToastGlowColor.Red);
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }
        
        /// <summary>
        /// ImportBackgroundWorker_DoWork
        /// </summary>
        private  void ImportBackgroundWorker_DoWork(object sender,System.ComponentModel.DoWorkEventArgs e) {
            // The column mapping is read from the combo cells in grid row 0, so the preview must
            // have been built first.
            try {
                int IndexOfColumNames=-1;
                int IndexOfColumDensity=-1;
                int IndexOfColumPrice=-1;
                int IndexOfColumReference=-1;
                int IndexOfColumDiscount=-1;
                int IndexOfColumEffectiveEnergy=-1;
                // A blank " " mapping falls to the default case; duplicates never reach here
                // because buttonImport_Click rejects them.
                for(int i=0;i<this.dataGridView.Columns.Count;i++) {
                    switch(this.dataGridView[i,0].Value.ToString()) {
                        case "NAME":
                            IndexOfColumNames=Convert.ToInt32(i);
                            break;
                        case "DENSITY_(g/cm³)":
                            IndexOfColumDensity=Convert.ToInt32(i);
                            break;
                        case "PRICE":
                            IndexOfColumPrice=Convert.ToInt32(i);
                            break;
                        case "RWS":
                            IndexOfColumReference=Convert.ToInt32(i);
                            break;
                        case "DISCOUNT":
                            IndexOfColumDiscount=Convert.ToInt32(i);
                            break;
                        case "EFFECTIVE_ENERGY":
                            IndexOfColumEffectiveEnergy=Convert.ToInt32(i);
                            break;
                        default:
                            break;
                    }
                }

                // NAME and DENSITY are required; returning here leaves the message for the
                // completion handler, which shows it and saves nothing.
                if(IndexOfColumNames==-1) {
                    this.toastNotification="You must to choose the column NAME...";
                    return;
                }

                if(IndexOfColumDensity==-1) {
                    this.toastNotification="You must to choose the column DENSITY...";
                    return;
                }

                // A fresh list on each run so a retry does not add to a previous attempt's rows.
                this.bulks=new System.Collections.Generic.List<Class.Elements_Class.Explosives>();
                // Every DtSet row is parsed, including row 0 and rows beyond the 30 shown in the
                // preview.
                for (int index=0;index<this.DtSet.Length;index++) {
                    var x=new Class.Elements_Class.Explosives();
                    x.TypeExplosive=Class.Elements_Class.Explosives.typeOfExplosive.bulk;
                    bool validRow=true;
                    // Scaled to 0 to 49, matching the range the progress handler expects.
                    this.ImportBackgroundWorker.ReportProgress((int)((index / (double)this.DtSet.Length)*50));

                    if(validRow) {
                        if(IndexOfColumNames!=-1) {
                            // The name with spaces and apostrophes removed must be longer than
                            // three characters, and the stripped form is what gets stored; "A N"
                            // becomes "AN" and drops the row, while "Anfo 1" is stored as "Anfo1".
                            if(this.DtSet[index][IndexOfColumNames].Replace(" ","").Replace("'","").Length>3) {
                                x.ExplosiveName=this.DtSet[index][IndexOfColumNames].Replace(" ","").Replace("'","");
                            }
                            else {
                                validRow=false;
                            }
                        }
                        else {
                            validRow=false;
                            this.toastNotification="You must to choose the columns NAME...";
                            return;
                        }
                    }

                    if(validRow) {
                        if(IndexOfColumDensity!=-1) {
                            if(Class.MathematicalAndLogicalClass.NumberComaDotChoose.tryParse(this.DtSet[index][IndexOfColumDensity])) {
                                // Density is rounded to three decimals; a value such as 0.0004
                                // rounds to 0 and drops the row.
                                var tp=Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.DtSet[index][IndexOfColumDensity]),3);
                                if(tp<0.001) {
                                    validRow=false;
                                }
                                x.Density=tp;
                            }
                            else {
                                validRow=false;
                            }
                        }
                        else {
                            validRow=false;
                            this.toastNotification="You must to choose the columns DENSITY...";
                            return;
                        }
                    }

                    if(validRow) {
                        // RWS is rounded to a whole number and values below 1 become 0; a missing
                        // column gives 100, while unparsable text drops the row.
                        if(IndexOfColumReference!=-1) {
                            if(Class.MathematicalAndLogicalClass.NumberComaDotChoose.tryParse(this.DtSet[index][IndexOfColumReference])) {
                                double tp=Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.DtSet[index][IndexOfColumReference]),0);
                                if(tp<1) {
                                    tp=0;
                                }
                                x.Rws=tp;
                            }
                            else {
                                validRow=false;
                            }
                        }
                        else {
                            x.Rws=100;
                        }
                    }

                    if(validRow) {
                        // Price is rounded to two decimals and negatives become 0; a missing
                        // column gives 0, while unparsable text drops the row.
                        if(IndexOfColumPrice!=-1) {
                            if(Class.MathematicalAndLogicalClass.NumberComaDotChoose.tryParse(this.DtSet[index][IndexOfColumPrice])) {
                                var tp=Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.DtSet[index][IndexOfColumPrice]),2);
                                if(tp<0) {
                                    tp=0;
                                }
                                x.Price=tp;
                            }
                            else {
                                validRow=false;
                            }
                        }
                        else {
                            x.Price=0;
                        }
                    }

                    if(validRow) {
                        // Discount is rounded to one decimal and clamped to 0..100; 120.46 rounds
                        // to 120.5 and is stored as 100.
                        if(IndexOfColumDiscount!=-1) {
                            if(Class.MathematicalAndLogicalClass.NumberComaDotChoose.tryParse(this.DtSet[index][IndexOfColumDiscount])) {
                                var tp=Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.DtSet[index][IndexOfColumDiscount]),1);
                                if(tp<0) {
                                    tp=0;
                                }
                                if(tp>100) {
                                    tp=100;
                                }
                                x.Descount=tp;
                            }
                            else {
                                validRow=false;
                            }
                        }
                        else {
                            x.Descount=0;
                        }
                    }

                    if(validRow) {
                        // Effective energy is rounded to one decimal and clamped to 1..100000;
                        // unlike the other optional columns, unparsable text does not drop the row
                        // but falls back to 2200, the same as a missing column.
                        if(IndexOfColumEffectiveEnergy!=-1) {
                            if(Class.MathematicalAndLogicalClass.NumberComaDotChoose.tryParse(this.DtSet[index][IndexOfColumEffectiveEnergy])) {
                                var tp=Math.Round(Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.DtSet[index][IndexOfColumEffectiveEnergy]),1);
                                if(tp<1) {
                                    tp=1;
                                }
                                if(tp>100000) {
                                    tp=100000;
                                }
                                x.EffectiveEnergy=tp;
                            }
                            else {
                                x.EffectiveEnergy=2200;
                            }
                        }
                        else {
                            x.EffectiveEnergy=2200;
                        }
                    }

                    // Only rows that passed every check are kept.
                    if(validRow) {
                        this.bulks.Add(x);
                    }
                }
                  
            }
            catch(Exception error) {
                // The exception message goes to the completion handler, which shows it and stops
                // before inserting.
                this.toastNotification=error.Message;
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }
        
        // --------,---------,---------,---------,---------,---------,---------,---------,---------,---------,---------,---------,--------,---------,-------
        #region BackGround

        private  void CargarDataGridView_RunWorkerCompleted(object sender,System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // Runs on the UI thread after the preview read, whether that read succeeded or not.
            try {
                // An empty file or an empty first row clears the grid and re-enables the form.
                if(DtSet.Length==0) {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible=false;
                    this.Enabled=true;
                    return;
                }
                if(DtSet[0].Count==0) {
                    this.dataGridView.Columns.Clear();
                    this.dataGridView.Rows.Clear();
                    this.progressBar.Visible=false;
                    this.Enabled=true;
                    return;
                }
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();

                // Lets a single click open the mapping combo boxes.
                dataGridView.EditMode=DataGridViewEditMode.EditOnEnter;

                // The number of columns comes from the first file row only.
                for(int i=0;i<DtSet[0].Count;i++) {
                    this.dataGridView.Columns.Add("Col"+(i.ToString()),"Column"+(i.ToString()));
                }

                // Grid row 0 is reserved for the mapping combo cells, so file data starts at grid
                // row 1.
                this.dataGridView.Rows.Add(1);
                int status=0;
                // status 1 means DtSet[0] supplies the header texts and is skipped as data.
                if(checkBoxHeadersName.Checked) {
                    status=1;
                    this.dataGridView.ColumnHeadersVisible=true;
                }
                else {
                    this.dataGridView.ColumnHeadersVisible=false;
                }
                for(int i=0;i<this.dataGridView.Columns.Count;i++) {
                    var tempcell=new DataGridViewComboBoxCell();
                    tempcell.Items.Add(" ");
                    tempcell.Items.Add("NAME");
                    tempcell.Items.Add("DENSITY_(g/cm³)");
                    tempcell.Items.Add("RWS");
                    tempcell.Items.Add("PRICE");
                    tempcell.Items.Add("DISCOUNT");
                    tempcell.Items.Add("EFFECTIVE_ENERGY");
                    // Defaults to the blank choice, which import ignores and the duplicate check
                    // exempts.
                    tempcell.Value=tempcell.Items[0];
                    dataGridView[i,0]=tempcell;

                    if(status==1) {
                        this.dataGridView.Columns[i].HeaderText=DtSet[0][i];
                    }
                }
                // The preview shows at most 30 file rows; with 40 rows and no headers, 30 grid
                // rows are added and file rows 0..29 fill grid rows 1..30.
                if(this.DtSet.Length>30) {
                    this.dataGridView.Rows.Add(30);
                }
                else {
                    this.dataGridView.Rows.Add(DtSet.Length-status);
                }
                for(int i=status;i<this.DtSet.Length;i++) {
                    for(int j=0;j<this.DtSet[0].Count;j++) {
                        // The +1 skips the mapping row and -status skips the header row; with
                        // headers, file row 1 lands in grid row 1.
                        this.dataGridView.Rows[i+1-status].Cells[j].Value=DtSet[i][j];
                    }
                    // Data rows are read-only, so only the mapping row can be edited.
                    this.dataGridView.Rows[i+1-status].ReadOnly=true;

                    if(i==29) {
                        break;
                    }
                }

                this.progressBar.Value=0;
                this.progressBar.Visible=false;
                this.Enabled=true;
                // Sorting is turned off so the mapping row stays at index 0, where the import
                // reads it.
                foreach( DataGridViewColumn col in dataGridView.Columns ) {
                    col.SortMode=DataGridViewColumnSortMode.NotSortable;
                }
            }catch(Exception error) {
                this.dataGridView.Columns.Clear();
                this.dataGridView.Rows.Clear();
                this.progressBar.Visible=false;
                this.Enabled=true;
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }

        private  void CargarDataGridView_DoWork(object sender,System.ComponentModel.DoWorkEventArgs e) {
            try {
                // This local shadows the DtSet field; the field is assigned from it below.
                System.Collections.Generic.List<string>[] DtSet=new System.Collections.Generic.List<string>[0];
                // Only non-.xlsx files are read here; .xlsx files were already loaded into the
                // field by the handler that started the worker.
                if(Path.GetExtension(this.address).ToLower()!=".xlsx") {
                    // Reads with the first separator character and a point limit taken from Main's
                    // configuration.
                    var mdReadFile=Class.General_Class.FileOperations.readTXTfile(this.address,this.seperatorChar[0],this.Main.getConfiguration().TotalNumberOfPoints);
                    DtSet=mdReadFile.result;
                    this.DtSet=new System.Collections.Generic.List<string>[0];
                    this.DtSet=DtSet;

                    if(mdReadFile.moreThanOneMillionPoints) {
                        // The reader flags a file that was cut at the limit; the toast goes
                        // through Main.BeginInvoke because this runs on the worker thread.
                        this.Main.BeginInvoke(new Action(()=>DevComponents.DotNetBar.ToastNotification.Show(this.Main,"The file is too large to import, some points will no be imported...",null,3000,DevComponents.DotNetBar.eToastGlowColor.Red)));
                    }
                }
            }catch(Exception error) {
                // On failure DtSet keeps its previous contents and the completion handler still
                // runs.
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }

        #endregion BackGround
        // --------,---------,---------,---------,---------,---------,---------,---------,---------,---------,---------,---------,--------,---------,-------

        #region(Basic_Controls)

        private void buttonSelectFile_Click(object sender,EventArgs e) {
            try {
                // Tab is the default, replaced by the user's character when the box is checked and
                // not empty; a .csv file later overrides both with a comma.
                this.seperatorChar="\t";
                if(this.checkBoxUseSeparator.Checked&&this.textBoxSeparator.Text!="") {
                    this.seperatorChar=this.textBoxSeparator.Text;
                }

                var tempOFD=new OpenFileDialog();
                tempOFD.FilterIndex=0;
                
                if(tempOFD.ShowDialog(this)==DialogResult.OK) {
                    this.addresUsed=tempOFD.FileName;
                    
                    // An in-use file is refused before the form is disabled; only addresUsed has
                    // changed at this point.
                    if(Class.General_Class.FileOperations.FileInUse(tempOFD.FileName)) {
                        DevComponents.DotNetBar.ToastNotification.Show(this,"The file is being used...",null,5000,DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }
                    
                    if(Path.GetExtension(tempOFD.FileName).ToLower()==".csv") {
                        this.seperatorChar=",";
                    }
                    this.progressBar.Visible=true;
                    this.progressBar.Value=50;
                    // The form stays disabled until the preview completion handler or the catch
                    // below re-enables it.
                    this.Enabled=false;
                    this.address=tempOFD.FileName;
                    System.Collections.Generic.List<string>[] DtSet=new System.Collections.Generic.List<string>[0];
                    // .xlsx files are read here on the UI thread, with Main's progress bar item
                    // showing the wait.
                    if(Path.GetExtension(this.address).ToLower()==".xlsx") {
                        this.Main.getProgressBarItem().Value=50;
                        var asdf=new Class.General_Class.FileOperations();
                        DtSet=asdf.readXLSXfile(this.address);   
                        this.DtSet=new System.Collections.Generic.List<string>[0];
                        this.DtSet=DtSet;
                        this.Main.getProgressBarItem().Value=0;
                    }
                    // For .xlsx this only builds the preview; for other files the worker also
                    // reads the file.
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }catch(Exception error) {
                // Re-enables the form, because the preview worker may never have started.
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
                this.progressBar.Visible=false;
                this.progressBar.Value=0;
                this.Enabled=true;
            }
        }// Open File

        private void checkBoxUseSeparator_CheckedChanged(object sender,EventArgs e) {
            try {
                // Clearing the text fires TextChanged, which resets the separator to tab but does
                // not reload, since the box is now unchecked.
                this.textBoxSeparator.Enabled=this.checkBoxUseSeparator.Checked==true;
                if(this.checkBoxUseSeparator.Checked==false) {
                    this.textBoxSeparator.Text="";
                }
            }catch(Exception error) {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }// Separator Checked


        private void buttonImport_Click(object sender,EventArgs e) {
            try {
                // Nothing to import until a file has been previewed.
                if(this.dataGridView.Rows.Count==0) {
                    return;
                }
                // Compares every pair of mapping cells; any non-blank choice used twice, such as
                // two NAME columns, blocks the import.
                for(int i=0;i<this.dataGridView.Columns.Count-1;i++) {
                    for(int j=i+1;j<this.dataGridView.Columns.Count;j++) {
                        if(this.dataGridView[i,0].Value.ToString()==this.dataGridView[j,0].Value.ToString()&&this.dataGridView[i,0].Value.ToString()!=" ") {
                            DevComponents.DotNetBar.ToastNotification.Show(this,"You can't to choose the same columns two or more times...",null,3000,DevComponents.DotNetBar.eToastGlowColor.Red);
                            return;
                        }
                    }
                }
                this.progressBar.Visible=true;
                this.progressBar.Value=0;
                // Re-enabled by the completion handler when parsing fails or finds no valid rows;
                // on success the form closes.
                buttonImport.Enabled=false;
                this.ImportBackgroundWorker.RunWorkerAsync();
            }catch(Exception error) {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
            }
        }// Import

        private void button1_Click(object sender,EventArgs e) {
            this.Close();
        }// Close

        #endregion (Basic_Controls)

        /// <summary>
        /// Opens the file dialog as soon as the form loads, so a file is chosen first.
        /// </summary>
        private void importDetonators_Load(object sender,EventArgs e) {
            this.buttonSelectFile.PerformClick();
        }

        /// <summary>
        /// Re-reads the last chosen file with the new separator while the box is checked, following
        /// the same steps as the select-file handler without the dialog; a .csv file still uses a
        /// comma whatever is typed.
        /// </summary>
        private void textBoxSeparator_TextChanged(object sender,EventArgs e) {
            try {
                this.seperatorChar="\t";
                if(this.checkBoxUseSeparator.Checked&&this.textBoxSeparator.Text!="") {
                    this.seperatorChar=this.textBoxSeparator.Text;
                }
                // Reloads only when a file has been chosen and the separator box is checked.
                if(this.addresUsed!=""&&this.checkBoxUseSeparator.Checked==true) {
                    if(Class.General_Class.FileOperations.FileInUse(this.addresUsed)) {
                        DevComponents.DotNetBar.ToastNotification.Show(this,"The file is being used...",null,5000,DevComponents.DotNetBar.eToastGlowColor.Red);
                        return;
                    }
                    if(Path.GetExtension(this.addresUsed).ToLower()==".csv") {
                        this.seperatorChar=",";
                    }
                    this.progressBar.Visible=true;
                    this.progressBar.Value=50;
                    this.Enabled=false;
                    this.address=this.addresUsed;
                    System.Collections.Generic.List<string>[] DtSet=new System.Collections.Generic.List<string>[0];
                    if(Path.GetExtension(this.address).ToLower()==".xlsx") {
                        this.Main.getProgressBarItem().Value=50;
                        var asdf=new Class.General_Class.FileOperations();
                        DtSet=asdf.readXLSXfile(this.address);   
                        this.DtSet=new System.Collections.Generic.List<string>[0];
                        this.DtSet=DtSet;
                        this.Main.getProgressBarItem().Value=0;
                    }
                    this.CargarDataGridView.RunWorkerAsync();
                }
            }catch(Exception error) {
                ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(),error);
                this.progressBar.Visible=false;
                this.progressBar.Value=0;
                this.Enabled=true;
            }
        }

        /// <summary>
        /// Does nothing; the headers choice takes effect only the next time the preview is built.
        /// </summary>
        private void checkBoxHeadersName_CheckedChanged(object sender,EventArgs e) {
        }
    }
}
