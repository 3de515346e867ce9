/*
 * Compares the holes of a blast reported by a remote server with the boreholes held locally, lists
 * each mismatch in a grid, and can repair some of them in place. When the form loads, a
 * GetBlastData request starts and a spinner is shown. ReceiveData takes the JSON reply, sets aside
 * deleted holes and passes the rest to mountData, which fills the shared issues list and binds a
 * sorted view to the grid. The Fix button runs fixProblems on that list and then asks for the
 * blast data again, so the grid is rebuilt from a fresh reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Reflection;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Database;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Jalberen
{
    public class JalberenCheckBlastConsistency : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancelate;
        private System.Windows.Forms.Label labelNoIssuesFound;
        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private System.Windows.Forms.Label labelFixAllProblems;

        /// <summary>
        /// Holes whose server status is "deleted". ReceiveData adds to this list and never clears
        /// it, so it grows with every reply.
        /// </summary>
        List<object> deletedOnForaware = new List<object>();
        /// <summary>
        /// One ExpandoObject per mismatch, with number, error and errorType, and also x and y for
        /// server-side holes. mountData rebuilds it and fixProblems reads it, so fixing works on
        /// the list from the last reply shown.
        /// </summary>
        List<object> issues = new List<object>();
        /// <summary>
        /// Local boreholes whose number is missing from the non-deleted server holes.
        /// </summary>
        List<Borehole> onlySoftware = new List<Borehole>();
        /// <summary>
        /// Hole numbers that fixProblems could not place on the terrain. The Fix handler clears
        /// this list, and the next mountData appends ": outside Terrain" to the matching grid rows.
        /// </summary>
        List<int> issuesOutSideTerrain = new List<int>();
        /// <summary>
        /// The most recently constructed form. The constructor overwrites it, so only the newest
        /// window can be reached through GetInstance.
        /// </summary>
        public static JalberenCheckBlastConsistency _instance;
        public JalberenCheckBlastConsistency()
        {
            InitializeComponent();

            _instance = this;
        }

        public static JalberenCheckBlastConsistency GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Shows the spinner and runs its animation for true, and hides and stops it for false.
        /// </summary>
        public void LoadingMode(Boolean active)
        {
            if (active)
            {
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;
            }
            else
            {
                circularProgress1.Visible = false;
                circularProgress1.IsRunning = false;
            }
        }

        /// <summary>
        /// Takes a raw reply. The literal "error", a JSON "message" field, or a missing "holes"
        /// array each end in a message box and leave the grid as it was. Otherwise non-deleted
        /// holes go to mountData. LoadingMode(false) runs after the try/catch, so the spinner is
        /// turned off on every path, including parse failures.
        /// </summary>
        public void ReceiveData(string data,bool verifyUpdate=false)
        {
            try
            {
                if (data == "error")
                {
                    MessageBox.Show("Was not possible to check this blast.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);                
                }
                else
                {
                    dynamic dataReceived= JsonConvert.DeserializeObject<dynamic>(data);

                    if (dataReceived.message == null)
                    {
                        if (dataReceived.holes == null)
                        {
                            MessageBox.Show("Was not possible to check this blast.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            List<object> dataJson = ((JArray)dataReceived.holes).ToObject<List<object>>();

                            List<object> filteredDataJson = new List<object>();
              
                            for (int i = 0; i < dataJson.Count; i++)
                            {
                                dynamic element = dataJson[i];
                    
                                // A hole with status "deleted" counts as absent from the server.
                                // If that hole still exists locally, mountData later reports it as
                                // present only in the software.
                                if ((string)element.status != "deleted")
                                    filteredDataJson.Add(element);
                                else
                                    deletedOnForaware.Add(element);
                            }

                            mountData(filteredDataJson, verifyUpdate);
                        }
                    }
                    else
                    {
                        MessageBox.Show((string)dataReceived.message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            LoadingMode(false);
        }


        /// <summary>
        /// Each non-deleted server hole is checked against the local BoreholesList by number. An
        /// issue is raised when the hole is missing locally, when it is not movable and its planned
        /// spot differs from the local position, or when it is not connectable but has a detonating
        /// time. Local holes that the server does not list are added afterwards. An empty input
        /// only shows the "No Issues" label, and the grid stays unbound.
        /// </summary>
        private void mountData(List<object> data,bool verifyUpdate=false)
        {
            try
            {
                dataGridView.DataSource = null;
                if (data.Count == 0)
                {
                    labelNoIssuesFound.Visible = true;
                }
                else
                {
                    labelNoIssuesFound.Visible = false;
                    issues = new List<object>();
                    onlySoftware = new List<Borehole>();


                    List<int> allServerNumber = new List<int>();
                    for (int i = 0; i < data.Count; i++)
                    {
                        dynamic expandoObject = new System.Dynamic.ExpandoObject();
                        dynamic item = data[i];

                        bool connectable = (bool)item.connectable;
                        bool movable = (bool)item.movable;

                        dynamic planned = item.planned;
                        // Server coordinates are shifted into local space by subtracting the
                        // configured initial coordinates. For example, a planned x of 1500 with an
                        // initial x of 1000 gives X1 = 500.
                        dynamic X1 = (double)planned.x - Main.GetInstance().getConfiguration().getInitialCoordinates()[0];
                        dynamic Y1 = (double)planned.y - Main.GetInstance().getConfiguration().getInitialCoordinates()[1];
                        int holeNumber = (int)planned.holeNumber;

                        // Every server number is recorded, matched or not, so the later Where can
                        // find local holes that the server does not list.
                        allServerNumber.Add(holeNumber);

                        List<Borehole> boreholes = Main.GetInstance().getTerrain().BoreholesList;
                       

                        if (boreholes.Any(p => p.Number == holeNumber)==false)
                        {
                            expandoObject.number = holeNumber;
                            expandoObject.error = "The hole is present on foraware but is absent on O-PitSurface";
                            expandoObject.errorType = "onlyInServer";
                            expandoObject.x = X1;
                            expandoObject.y = Y1;
                            issues.Add(expandoObject);
                        }
                        else
                        {
                            if (!movable)
                            {
                                Borehole existingBorehole = boreholes.First(p => p.Number == holeNumber);
                                // Positions are compared in 2D only, with a tolerance of 0.001, so
                                // a local hole at (500, 200) and a server hole at (500.0005, 200)
                                // raise no issue.
                                if (Vector2.Distance(new Vector2((float)X1, (float)Y1), new Vector2(existingBorehole.Position.X, existingBorehole.Position.Y)) > 0.001)
                                {
                                    expandoObject.number = holeNumber;
                                    expandoObject.error = "The hole has changed position after drilling";
                                    expandoObject.errorType = "position";
                                    expandoObject.x = X1;
                                    expandoObject.y = Y1;
                                    issues.Add(expandoObject);
                                }
                            }

                            // A DetonatingTime of 0 or more is taken to mean the hole is
                            // connected. fixProblems sets it to -1, which ends this check for the
                            // hole.
                            if (!connectable && boreholes.First(p => p.Number == holeNumber).DetonatingTime >= 0)
                            {
                                // When a position issue already exists for this hole, only its
                                // error text is extended. The object is already in issues, so it
                                // is not added again, and its errorType stays "position".
                                if (IsPropertyExist(expandoObject, "number"))
                                {
                                    expandoObject.error = "The hole should not be connected\nThe hole has changed position after drilling";
                                }
                                else
                                {
                                    expandoObject.number = holeNumber;
                                    expandoObject.error = "The hole should not be connected";
                                    expandoObject.errorType = "connection";
                                    issues.Add(expandoObject);
                                }
                            }
                        }
                    }
                    // Local holes whose number matches no server number, including holes deleted
                    // on the server, become onlyInSoftware issues.
                    onlySoftware = Main.GetInstance().getTerrain().BoreholesList.Where(x => !allServerNumber.Any(p => p == x.Number)).ToList();

                    if ((onlySoftware.Count == 0)&&(issues.Count == 0))
                    {
                        labelNoIssuesFound.Visible = true;
                    }
                    else
                    {
                        for (int i = 0; i < onlySoftware.Count; i++)
                        {
                            dynamic expandoObject = new System.Dynamic.ExpandoObject();
                            expandoObject.number = onlySoftware[i].Number;
                            expandoObject.error = "The hole is present on O-PitSurface but is absent on foraware";
                            expandoObject.errorType = "onlyInSoftware";
                            issues.Add(expandoObject);
                        }

                        // Issues are sorted by hole number so that rows from both passes
                        // interleave. For example, server-only hole 3 and software-only hole 1
                        // show as 1, 3.
                        issues = issues.OrderBy(x => (int)((dynamic)x).number).ToList();

                        // The grid is bound to plain objects with error and number, because the
                        // dynamic ExpandoObjects do not expose bindable properties. These objects
                        // feed the two columns sized below.
                        List<auxClassJalberenCheckBlast> newData = new List<auxClassJalberenCheckBlast>(issues.Select(x => new auxClassJalberenCheckBlast()
                        {
                            error = ((dynamic)x).error,
                            number = ((dynamic)x).number
                        }));


                        // Marks the rows of holes that the previous Fix could not place on the
                        // terrain. An item with no matching row is skipped.
                        for (int i = 0; i < issuesOutSideTerrain.Count; i++)
                        {
                            auxClassJalberenCheckBlast item= newData.FirstOrDefault(p => p.number == issuesOutSideTerrain[i]);
                            if (item != null)
                                item.error += ": outside Terrain";
                        }


                        //mount data grid//
                        dataGridView.DataSource = new BindingSource { DataSource = newData };
                        dataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        dataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }

                // Fix is enabled only while the grid has rows. This is false for an empty reply
                // because the DataSource was set to null earlier.
                buttonOk.Enabled = dataGridView.Rows.Count > 0;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// An ExpandoObject stores its members in an IDictionary&lt;string, object&gt;, so the name
        /// is looked up as a key. Any other object is checked through reflection for a public
        /// property of that name.
        /// </summary>
        public static bool IsPropertyExist(dynamic settings, string name)
        {
            if (settings is System.Dynamic.ExpandoObject)
                return ((IDictionary<String, Object>)settings).ContainsKey(name);

            return settings.GetType().GetProperty(name) != null;
        }


        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opening the form shows the spinner and requests the configured blast. The grid is filled
        /// only once ReceiveData is given the reply.
        /// </summary>
        private void JalberenCheckBlastConsistency_Load(object sender, EventArgs e)
        {
            LoadingMode(true);
            JalberenNewClass jalberen = new JalberenNewClass();
            jalberen.GetBlastData(Main.GetInstance().getConfiguration().JalberenBlastId, true, false);
        }

        /// <summary>
        /// The list of off-terrain holes is reset before fixProblems so it holds only this run's
        /// failures, and the blast is then requested again so the grid can show what is still
        /// wrong. The Enabled line runs before any reply, so it reflects the grid as it was before
        /// the fix.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                issuesOutSideTerrain = new List<int>(); //initiate list that contains holes outsideTerrain

                fixProblems();//fixing problems
                LoadingMode(true);
                JalberenNewClass jalberen = new JalberenNewClass();
                jalberen.GetBlastData(Main.GetInstance().getConfiguration().JalberenBlastId, true, false);
                buttonOk.Enabled = dataGridView.Rows.Count > 0;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Works through issues by errorType. The undo state is saved once, before the first
        /// change. Holes only on the server are added at their terrain point, immovable holes that
        /// moved are moved back, and holes that must not be connected are cleared. Software-only
        /// holes are left unchanged. If any issue cannot be handled, the "Wasn't possible to fix
        /// all problems" label is shown.
        /// </summary>
        private void fixProblems()
        {
            try
            {
                Boolean isFixedAllProblems = true;
                Boolean isToSave = false;
                for (int i = 0; i < issues.Count; i++)
                {

                    int number = ((dynamic)issues[i]).number;
                    String error = ((dynamic)issues[i]).errorType;

                    switch (error)
                    {
                        case "onlyInServer":
                            float X1 = (float)((dynamic)issues[i]).x;
                            float Y1 = (float)((dynamic)issues[i]).y;
                            // The terrain is sampled at the hole's 2D position to get a 3D point.
                            // If no point is found, the hole lies off the terrain, so it is
                            // recorded for the grid and the loop skips it without creating
                            // anything.
                            var result = FindAltitud.GetXyzPosition(Main.GetInstance(), new Vector3(X1, Y1, 0));
                            if (result.founded == false)
                            {
                                isFixedAllProblems = false;
                                issuesOutSideTerrain.Add(((dynamic)issues[i]).number);
                                continue;
                            }


                            // The undo snapshot is taken only once, before the first change, so a
                            // single undo reverts every change made in this run.
                            if (isToSave == false)
                            {
                                isToSave = true;
                                Main.GetInstance().UndoRedoClass.save();
                            }

                            DefaultBoreholeConfig defaultBoreholeConfig = DatabaseExtraction.getDefaultBoreholesConfig(Main.GetInstance());
                            // A new hole is built as a Production borehole with the database
                            // default configuration, then renumbered to the server's number so
                            // that the next check matches the two.
                            Main.GetInstance().getTerrain().BoreholesList.Add(new Borehole(result.position, Borehole.typeOfBorehole.Production, defaultBoreholeConfig));
                            Borehole borehole = Main.GetInstance().getTerrain().BoreholesList.Last();
                            borehole.Number = ((dynamic)issues[i]).number;
                            break;
                        case "position":
                            X1 = (float)((dynamic)issues[i]).x;
                            Y1 = (float)((dynamic)issues[i]).y;
                            result = FindAltitud.GetXyzPosition(Main.GetInstance(), new Vector3(X1, Y1, 0));
                            if (result.founded)
                            {
                                if (isToSave == false)
                                {
                                    isToSave = true;
                                    Main.GetInstance().UndoRedoClass.save();
                                }
                                Borehole borehole1 = Main.GetInstance().getTerrain().BoreholesList.FirstOrDefault(x => x.Number == number);
                                if (borehole1 != null)
                                    borehole1.updatePositionKeepingLength(result.position, false, "");

                            }
                            else
                            {
                                isFixedAllProblems = false;
                            }
                            break;
                        case "connection":
                            if (isToSave == false)
                            {
                                isToSave = true;
                                Main.GetInstance().UndoRedoClass.save();
                            }
                            Borehole borehole2 = Main.GetInstance().getTerrain().BoreholesList.FirstOrDefault(x => x.Number == number);
                            if (borehole2 != null)
                            {
                                // Besides the connections, the in-hole detonator, decks and extra
                                // detonators are removed and the detonating time is set to -1, so
                                // the next mountData no longer flags the hole as connected.
                                Connection.deleteConnectionFromBorehole(borehole2, Main.GetInstance(),true);
                                borehole2.InholeDetonator = null;
                                borehole2.FirstBorehole = false;
                                borehole2.DetonatingTime = -1;
                                borehole2.Deck = new List<deck>();
                                borehole2.ExtraDetonators= new List<ExtraDetonator>();
                            }
                            break;
                        case "onlyInSoftware":
                            // Nothing is deleted locally here, so any such issue always leaves the
                            // "not all fixed" label visible.
                            isFixedAllProblems = false;
                            break;
                        default:
                            continue;
                    }
                }

                // Line data and the selection view are refreshed only when something was changed,
                // which is the same case in which an undo state was saved.
                if (isToSave)
                {
                    LineBorehole.updateAll(Main.GetInstance());
                    Main.GetInstance().updateSelectedHoles();

                }


                if (isFixedAllProblems == false)
                {
                    labelFixAllProblems.Visible = true;
                }
                else
                {
                    labelFixAllProblems.Visible = false;
                }


            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Disposes the designer component container, when it exists, before the base form.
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
        /// Builds the dialog layout and wires the Load and button events. CancelButton links the
        /// Esc key to the Cancel button, and both the spinner and the "No Issues" label begin
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancelate = new System.Windows.Forms.Button();
            this.labelNoIssuesFound = new System.Windows.Forms.Label();
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.labelFixAllProblems = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(16, 44);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(6);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(866, 543);
            this.dataGridView.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.857143F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 29);
            this.label1.TabIndex = 3;
            this.label1.Text = "Errors";
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonOk.Location = new System.Drawing.Point(727, 599);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(6);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(156, 48);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "Fix";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancelate
            // 
            this.buttonCancelate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonCancelate.Location = new System.Drawing.Point(561, 599);
            this.buttonCancelate.Margin = new System.Windows.Forms.Padding(6);
            this.buttonCancelate.Name = "buttonCancelate";
            this.buttonCancelate.Size = new System.Drawing.Size(156, 48);
            this.buttonCancelate.TabIndex = 8;
            this.buttonCancelate.Text = "Cancel";
            this.buttonCancelate.UseVisualStyleBackColor = true;
            this.buttonCancelate.Click += new System.EventHandler(this.buttonCancelate_Click);
            // 
            // labelNoIssuesFound
            // 
            this.labelNoIssuesFound.AutoSize = true;
            this.labelNoIssuesFound.BackColor = System.Drawing.Color.White;
            this.labelNoIssuesFound.Font = new System.Drawing.Font("Calibri", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNoIssuesFound.ForeColor = System.Drawing.Color.Silver;
            this.labelNoIssuesFound.Location = new System.Drawing.Point(288, 215);
            this.labelNoIssuesFound.Name = "labelNoIssuesFound";
            this.labelNoIssuesFound.Size = new System.Drawing.Size(322, 172);
            this.labelNoIssuesFound.TabIndex = 9;
            this.labelNoIssuesFound.Text = "No Issues \r\n   Found";
            this.labelNoIssuesFound.Visible = false;
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackColor = System.Drawing.Color.White;
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(291, 200);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(317, 263);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 10;
            this.circularProgress1.Visible = false;
            // 
            // labelFixAllProblems
            // 
            this.labelFixAllProblems.AutoSize = true;
            this.labelFixAllProblems.BackColor = System.Drawing.Color.Transparent;
            this.labelFixAllProblems.Font = new System.Drawing.Font("Calibri", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFixAllProblems.ForeColor = System.Drawing.Color.Black;
            this.labelFixAllProblems.Location = new System.Drawing.Point(15, 599);
            this.labelFixAllProblems.Name = "labelFixAllProblems";
            this.labelFixAllProblems.Size = new System.Drawing.Size(477, 40);
            this.labelFixAllProblems.TabIndex = 11;
            this.labelFixAllProblems.Text = "Wasn't possible to fix all problems.";
            this.labelFixAllProblems.Visible = false;
            // 
            // JalberenCheckBlastConsistency
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelate;
            this.ClientSize = new System.Drawing.Size(898, 662);
            this.Controls.Add(this.labelFixAllProblems);
            this.Controls.Add(this.labelNoIssuesFound);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancelate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.dataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JalberenCheckBlastConsistency";
            this.Text = "Erros Found";
            this.Load += new System.EventHandler(this.JalberenCheckBlastConsistency_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
