/*
 * Edits a blast plan's header fields and a per-path serial-number table, then either exports the
 * whole plan to a file or writes one path to an RFID tag. The constructor sets the detonator
 * labels. Load copies the plan's header into the text boxes and builds the bound list of (path,
 * serial) rows. A one-second timer polls the reader and either selects the row that owns the tag
 * or opens the association dialog with the shared list. Both export paths compute a UTM bounding
 * box from the convex hull of each path's boreholes. Closing the form writes the serials back to
 * the editor's connections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Controles;
using Newtonsoft.Json;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    public class ExportToBlastMachine : Form
    {
        /// <summary>
        /// The plan being edited; the export writes the cleaned header fields and each path's SN
        /// and DET_ZONE into this object.
        /// </summary>
        private DBICKFORD DBICKFORD;
        /// <summary>
        /// Grid data source with one row per distinct path ID. The tick handler and the RFID button
        /// look serials up here, and FormClosing copies them back to the connections.
        /// </summary>
        private List<auxToAssociateSerial> auxToAssociateSerial = new List<auxToAssociateSerial>();
        public Main Main;
        /// <summary>
        /// Reader used both for polling the tag serial on each tick and for writing a path to the
        /// tag.
        /// </summary>
        private RFID_dll.DB rfid = new RFID_dll.DB();
        /// <summary>
        /// While true, the next unknown tag opens the association dialog. It is reset only when the
        /// reader reports no tag.
        /// </summary>
        private bool associateTag = true;
        /// <summary>
        /// Set while a tag is present, so the grid selection is cleared once on the first tick
        /// without a tag.
        /// </summary>
        private bool clearDataGrid = false;
        /// <summary>
        /// While true, a tag with a known serial selects its grid cell on the next tick.
        /// </summary>
        private bool selectTagOnHover = true;

        /// <summary>
        /// Every path in this dialog uses this zone and hemisphere for both the latitude lookup and
        /// UTM_ZONE_NUMBER.
        /// </summary>
        public int zone = 29;
        /// <summary>
        /// Chooses the Northern or Southern hemisphere for the latitude lookup in both export
        /// paths.
        /// </summary>
        public bool north = true;

        /// <summary>
        /// Owns the tooltip and the timer, so Dispose releases both.
        /// </summary>
        private IContainer components;

        private Label label1;

        private TextBox displayName;

        private Label label2;

        private TextBox fullName;

        private Label label3;

        private TextBox site;

        private Label label4;

        private TextBox Location;

        private Label label5;

        private RichTextBox Comments;

        private Label label6;

        private DataGridView dataGridView;

        private DevComponents.DotNetBar.ButtonItem buttonItemExportToBlastMachine;

        private DevComponents.DotNetBar.ButtonItem buttonItem1;

        private Button buttonOk;
        private ToolTip toolTip1;
        private Button button1;
        private PictureBox pictureBox1;
        private Button buttonRFID;
        /// <summary>
        /// Interval 1000 ms and enabled at creation. It is switched off first thing in FormClosing.
        /// </summary>
        private Timer timerCheckTag;
        private Label label7;
        private Label label8;

        public ExportToBlastMachine(DBICKFORD DBICKFORD, Main Main)
        {
            this.Main = Main;
            this.DBICKFORD = DBICKFORD;
            // Main is assigned first because InitializeComponent translates the label texts
            // through it.
            this.InitializeComponent(this.Main);
            // Without either detonator option the designer defaults "NO" and "XD/DT5 Detonators:"
            // remain.
            if (Main.getConfiguration().UseDT5Detonators && Main.getConfiguration().UseXDDetonators)
            {
                label7.Text = "YES";
                label8.Text = "XD/DT5 Detonators:";
            }
            else if (Main.getConfiguration().UseDT5Detonators)
            {
                label7.Text = "YES";
                label8.Text = "DT5 Detonators:";
            }
            else if (Main.getConfiguration().UseXDDetonators)
            {
                label7.Text = "YES";
                label8.Text = "XD Detonators:";
            }
        }

        private void ExportToBlastMachine_Load(object sender, EventArgs e)
        {
            // Trimmed to 8 characters to match the MaxLength of displayName.
            this.displayName.Text = this.DBICKFORD.BLASTNAME.Length <= 8 ? this.DBICKFORD.BLASTNAME : this.DBICKFORD.BLASTNAME.Substring(0, 8);
            this.fullName.Text = this.DBICKFORD.FULLNAME;
            this.site.Text = this.DBICKFORD.BLASTSITE;
            this.Location.Text = this.DBICKFORD.LOCATION;
            this.Comments.Text = this.DBICKFORD.COMMENTS;

            // One row per distinct path ID. The serial comes from the first connection carrying
            // that path label, or 0 when no connection has it.
            this.auxToAssociateSerial = this.DBICKFORD.LISTPATH.Select(x => x.ID).Distinct().Select(x => new auxToAssociateSerial
            {
                Path = x,
                SN = this.Main.EditPath.Connections.Any(p => p.PathLabel == x) ? this.Main.EditPath.Connections.First(p => p.PathLabel == x).PU : 0
            }).ToList();

            // Column 0 holds the path and stays read-only. Column 1 is the serial cell that every
            // other handler reads and is the only editable one.
            this.dataGridView.DataSource = this.auxToAssociateSerial;
            this.dataGridView.Columns[0].ReadOnly = true;
            this.dataGridView.Columns[1].ReadOnly = false;
        }

        /// <summary>
        /// Replaces the bound list with the one given and selects the serial cell of row index in
        /// the rebuilt grid.
        /// </summary>
        public void updateDataGrid(List<auxToAssociateSerial> auxToAssociateSerial, int index)
        {
            this.auxToAssociateSerial = auxToAssociateSerial;
            // Clearing the source first makes the grid rebuild even when the same list instance is
            // passed back. The ReadOnly flags are set again because the columns are regenerated.
            this.dataGridView.DataSource = null;
            this.dataGridView.DataSource = this.auxToAssociateSerial;
            this.dataGridView.Columns[0].ReadOnly = true;
            this.dataGridView.Columns[1].ReadOnly = false;
            // index must be a valid row of the new list.
            this.dataGridView[1, index].Selected = true;
        }

        /// <summary>
        /// Every character outside letters, digits and underscore becomes "_", and space is also
        /// kept when addSpace is 1, so the length never changes. For example "Pit #3" becomes
        /// "Pit__3", or "Pit _3" with addSpace 1.
        /// </summary>
        private string replaceText(string text, int addSpace = 0)
        {
            string allowedChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789_";
            if (addSpace == 1)
                allowedChars += " ";
            string result = string.Empty;
            // Each character is tested as a one-character substring against the allowed set, so
            // the result has exactly as many characters as the input.
            for (int index = 0; index < text.Length; ++index)
            {
                if (allowedChars.Contains(text.Substring(index, 1)))
                    result += text.Substring(index, 1);
                else
                    result += "_";
            }
            return result;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Display name, site, location and comments lose spaces. Only the full name keeps
                // them.
                this.DBICKFORD.BLASTNAME = this.replaceText(this.displayName.Text);
                this.DBICKFORD.FULLNAME = this.replaceText(this.fullName.Text, 1);
                this.DBICKFORD.BLASTSITE = this.replaceText(this.site.Text);
                this.DBICKFORD.LOCATION = this.replaceText(this.Location.Text);
                this.DBICKFORD.COMMENTS = this.replaceText(this.Comments.Text);
                
                // Short names are padded to 8 characters, so "A1" becomes "A1______".
                while (this.DBICKFORD.BLASTNAME.Length < 8)
                    this.DBICKFORD.BLASTNAME += "_";
                // The full name is cut to at most 128 characters.
                while (this.DBICKFORD.FULLNAME.Length > 128)
                    this.DBICKFORD.FULLNAME = this.DBICKFORD.FULLNAME.Substring(0, this.DBICKFORD.FULLNAME.Length - 1);
                
                // The padding character "_" is in the allowed set, so this pass leaves the padded
                // name as it is.
                this.DBICKFORD.BLASTNAME = this.replaceText(this.DBICKFORD.BLASTNAME);

                // The dialog's result is not read, so the loop below runs however the dialog is
                // closed.
                CompareElectronicDataConfirm electronicDataConfirm = new CompareElectronicDataConfirm(this);
                electronicDataConfirm.TopMost = true;
                electronicDataConfirm.ShowDialog(this);

                // Grid row i is written into LISTPATH[i], so this relies on the grid rows being in
                // the same order as LISTPATH.
                for (int index1 = 0; index1 < this.dataGridView.Rows.Count; ++index1)
                {
                    // An empty cell is stored as "", which Convert.ToInt32 rejects on the next
                    // line, so the export stops in the catch.
                    this.DBICKFORD.LISTPATH[index1].SN = this.dataGridView[1, index1].Value == null ? "" : this.dataGridView[1, index1].Value.ToString();
                    // Every connection whose label matches this row's path gets the row's serial
                    // as PU.
                    List<connectionPath> list = this.Main.EditPath.Connections.Where(x => x.PathLabel == this.dataGridView[0, index1].Value.ToString()).ToList<connectionPath>();
                    for (int index2 = 0; index2 < list.Count; ++index2)
                        list[index2].PU = Convert.ToInt32(this.DBICKFORD.LISTPATH[index1].SN);
                    // The path ID is looked up again inside the hull query to reach that PATH's
                    // HOLES.
                    string path = this.DBICKFORD.LISTPATH[index1].ID;
                    // Hull of the positions of every borehole whose Number, as a string, equals a
                    // HOLEID in this path. If no borehole matches, the Min/Max calls below throw
                    // on the empty list and the export ends in the catch.
                    List<Microsoft.Xna.Framework.Vector3> hull = ConvexHull.getPoly(Enumerable.Select<Borehole.Borehole, Microsoft.Xna.Framework.Vector3>(Enumerable.Where<Borehole.Borehole>(this.Main.getTerrain().BoreholesList, x => Enumerable.Any<HOLE>(Enumerable.First(Enumerable.Where(DBICKFORD.LISTPATH, p => p.ID == path)).HOLES, p => p.HOLEID == x.Number.ToString())), x => x.Position).ToList<Microsoft.Xna.Framework.Vector3>());
                    // The centre of the hull points is used only for the latitude, and through it
                    // the band letter.
                    Microsoft.Xna.Framework.Vector3 centerOfPoints = Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(hull);
                    ConvertBetweenUTMandLatLong utmToLatLong = new ConvertBetweenUTMandLatLong();
                    // Hull coordinates are local, and adding the configured initial coordinates
                    // gives absolute easting and northing. The centre is converted to latitude
                    // only to pick the band letter.
                    utmToLatLong.X = centerOfPoints.X + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                    utmToLatLong.Y = centerOfPoints.Y + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                    utmToLatLong.Zone = this.zone;
                    utmToLatLong.Hemi = this.north ? ConvertBetweenUTMandLatLong.Hemisphere.Northern : ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                    // ToLatLon fills Latitude from X, Y, Zone and Hemi. Only the latitude is used.
                    utmToLatLong.ToLatLon();
                    double latitude = utmToLatLong.Latitude;
                    // Bounding box in absolute coordinates. With hull X
                    // from 10 to 60, Y from 5 to 40 and an origin of (500000, 4600000), upper left
                    // is (500010, 4600040) and lower right is (500060, 4600005).
                    double minEasting = (double) Enumerable.Min<Microsoft.Xna.Framework.Vector3>(hull, x => x.X) + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                    double maxEasting = (double) Enumerable.Max<Microsoft.Xna.Framework.Vector3>(hull, x => x.X) + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                    double minNorthing = (double) Enumerable.Min<Microsoft.Xna.Framework.Vector3>(hull, x => x.Y) + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                    double maxNorthing = (double) Enumerable.Max<Microsoft.Xna.Framework.Vector3>(hull, x => x.Y) + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                    // Convert.ToInt32 rounds each double to the nearest integer, halves to even,
                    // and negative results are stored as 0.
                    this.DBICKFORD.LISTPATH[index1].DET_ZONE = new DET_ZONE()
                    {
                        UTM_ZONE_NUMBER = this.zone,
                        UTM_ZONE_LETTER = this.getLetter(latitude),
                        UPPER_LEFT_CORNER_EASTING = Convert.ToInt32(minEasting) >= 0 ? Convert.ToInt32(minEasting) : 0,
                        UPPER_LEFT_CORNER_NORTHING = Convert.ToInt32(maxNorthing) >= 0 ? Convert.ToInt32(maxNorthing) : 0,
                        UPPER_RIGHT_CORNER_EASTING = Convert.ToInt32(maxEasting) >= 0 ? Convert.ToInt32(maxEasting) : 0,
                        UPPER_RIGHT_CORNER_NORTHING = Convert.ToInt32(maxNorthing) >= 0 ? Convert.ToInt32(maxNorthing) : 0,
                        LOWER_LEFT_CORNER_EASTING = Convert.ToInt32(minEasting) >= 0 ? Convert.ToInt32(minEasting) : 0,
                        LOWER_LEFT_CORNER_NORTHING = Convert.ToInt32(minNorthing) >= 0 ? Convert.ToInt32(minNorthing) : 0,
                        LOWER_RIGHT_CORNER_EASTING = Convert.ToInt32(maxEasting) >= 0 ? Convert.ToInt32(maxEasting) : 0,
                        LOWER_RIGHT_CORNER_NORTHING = Convert.ToInt32(minNorthing) >= 0 ? Convert.ToInt32(minNorthing) : 0
                    };
                }
                // The XML builder takes the JSON text of the whole plan, including the DET_ZONE
                // values just set.
                teldaria.db_XML dbXml = new teldaria.db_XML();
                // The plan is serialized to JSON first, and the file contents come from
                // generateXML applied to that string.
                string stringAux = JsonConvert.SerializeObject(DBICKFORD);
                string xml = dbXml.generateXML(stringAux);

                // The folder is asked for only after all values are computed, so a failure above
                // shows no folder dialog.
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                // On Cancel nothing is written and the form stays open, but the plan fields and
                // the connection PU values have already been changed above.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Fixed file name in the chosen folder. An existing file is replaced only
                    // after the user answers Yes.
                    string path = folderBrowserDialog.SelectedPath + "\\PU_AUTO_BLASTPLAN.BPD";
                    if (System.IO.File.Exists(path))
                    {
                        DialogResult dialogResult = MessageBox.Show("You already have this file inside this location.\nDo you want replace it?", "Message",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No)
                            return;

                        // The existing file is deleted and then written fresh.
                        System.IO.File.Delete(path);
                    }
                    System.IO.File.WriteAllText(path, xml);
                    DevComponents.DotNetBar.ToastNotification.Show(Main, "File Exported");
                    // Closing also runs FormClosing, which copies the bound list's serials to the
                    // connections once more.
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above ends here with only this notification.
                DevComponents.DotNetBar.ToastNotification.Show(Main, "File not Exported");
            }
        }

        /// <summary>
        /// Closing without exporting still runs FormClosing, so serials edited in the grid reach
        /// the connections.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reports a rejected cell value. The message box is the only handling.
        /// </summary>
        private void dataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Raised when an edited cell value cannot be converted to the column's integer type.
            MessageBox.Show("Only integer values are allowed!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Runs after any cell edit. An entry of "12345" becomes 9999 and "-5" becomes 0. Column 0
        /// is read-only, so in practice only the serial cell is edited.
        /// </summary>
        private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int result;
                // Non-integer text becomes 0. A null cell value throws on ToString and is
                // swallowed by the empty catch.
                if (!int.TryParse(dataGridView[e.ColumnIndex, e.RowIndex].Value.ToString(), out result))
                    dataGridView[e.ColumnIndex, e.RowIndex].Value = 0;
                // Serial numbers are kept between 0 and 9999, the four digits printed with "D4".
                if (e.ColumnIndex == 1)
                {
                    if (Convert.ToInt32(dataGridView[e.ColumnIndex, e.RowIndex].Value) > 9999)
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = 9999;
                    else if (Convert.ToInt32(dataGridView[e.ColumnIndex, e.RowIndex].Value) < 0)
                        dataGridView[e.ColumnIndex, e.RowIndex].Value = 0;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens a web page in the default browser when the logo is clicked. A launch failure is
        /// ignored.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.detonator-vendor.example/");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Polls the RFID reader once per second, and -1 means no tag is present. The flags make
        /// each reaction fire once per tag presence and are reset only when the tag is removed.
        /// </summary>
        private void timerCheckTag_Tick(object sender, EventArgs e)
        {
            try
            {
                // Returns the serial of the tag on the reader, or -1 when none is read.
                int tagSerial = rfid.ReadPU_Serial();
                if (tagSerial == -1)
                {
                    // The RFID button is usable only while a tag is present.
                    buttonRFID.Enabled = false;
                    associateTag = true;
                    selectTagOnHover = true;
                    if (clearDataGrid)
                    {
                        clearDataGrid = false;
                        // Deselects every cell, including a serial cell selected for an earlier
                        // tag.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                            for(int j = 0; j < dataGridView.Columns.Count; j++)
                                dataGridView[j, i].Selected = false;
                    }
                    return;
                }

                // Marks that a selection may need clearing once the tag is gone.
                clearDataGrid = true;
                buttonRFID.Enabled = true;

                // A tag whose serial is already assigned only selects that row's serial cell, once
                // per presence.
                if (auxToAssociateSerial.Any(x => x.SN == tagSerial))
                {
                    if(selectTagOnHover)
                    {
                        selectTagOnHover = false;
                        // Only the first row whose serial equals the tag is selected. A null cell
                        // throws and ends in the empty catch below.
                        for (int i = 0; i < dataGridView.Rows.Count; i++)
                            if (Convert.ToInt32(dataGridView[1, i].Value.ToString()) == tagSerial)
                            {
                                dataGridView[1, i].Selected = true;
                                break;
                            }
                    }
                    return;
                }
                // ShowDialog keeps pumping messages, so this timer keeps ticking while the
                // association dialog is open. associateTag stays false so a second dialog is not
                // opened.
                if (associateTag)
                {
                    associateTag = false;
                    // The dialog gets the shared list, this form and the unknown serial.
                    ExportToBlastMachineAux exportToBlastMachineAux = new ExportToBlastMachineAux(auxToAssociateSerial, this,  tagSerial);
                    exportToBlastMachineAux.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes the serial numbers held in the bound list back to every connection of each path.
        /// This also runs when the dialog is left through Close, so grid edits persist without
        /// exporting.
        /// </summary>
        private void ExportToBlastMachine_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops before the write-back, so no tick reads the grid or opens a dialog
            // while the form closes.
            this.timerCheckTag.Enabled = false;
            for (int i = 0; i < this.auxToAssociateSerial.Count; ++i)
            {
                // A row (P1, 12) sets PU to 12 on every connection labelled P1. Rows are written
                // in list order, so connections end with the bound list's values even after an
                // export.
                List<connectionPath> list = this.Main.EditPath.Connections.Where(x => x.PathLabel == this.auxToAssociateSerial[i].Path).ToList<connectionPath>();
                for (int index = 0; index < list.Count; ++index)
                    list[index].PU = this.auxToAssociateSerial[i].SN;
            }
        }

        /// <summary>
        /// Writes one path to the tag now on the reader. The path is chosen by matching the tag
        /// serial against the bound list.
        /// </summary>
        private void buttonRFID_Click(object sender, EventArgs e)
        {
            try
            {
                // The tag is read again at click time, so it must still be on the reader.
                int tag_pu = rfid.ReadPU_Serial();
                // If the tag was removed after the button was enabled, the click does nothing.
                if (tag_pu == -1)
                    return;
                if (this.auxToAssociateSerial.Any(x => x.SN == tag_pu))
                {
                    // When several paths share the serial, only the first is used.
                    string path = this.auxToAssociateSerial.First(x => x.SN == tag_pu).Path;
                    if (MessageBox.Show("The path " + path + " will be loaded on the PU " +
                        tag_pu.ToString("D4") + ".\nDo you confirm this operation?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Delays are collected in hole order and then detonator order, as stored
                        // in the path.
                        List<int> intList = new List<int>();
                        // Every PATH with this ID contributes. With two holes holding delays (0,
                        // 25) and (50), the list is 0, 25, 50.
                        for (int i = 0; i < this.DBICKFORD.LISTPATH.Count; i++)
                        {
                            PATH p = this.DBICKFORD.LISTPATH[i];
                            if (p.ID == path)
                            {
                                for (int j = 0; j < p.HOLES.Count; j++)
                                {
                                    HOLE h = p.HOLES[j];
                                    for (int k = 0; k < h.DETONATORS.Count; k++)
                                    {
                                        DETONATOR d = h.DETONATORS[k];
                                        intList.Add(d.DELAY);
                                    }
                                }
                            }
                        }
                        // As in the file export, the dialog's result is not read before the tag
                        // write continues.
                        CompareElectronicDataConfirm electronicDataConfirm = new CompareElectronicDataConfirm(this);
                        electronicDataConfirm.TopMost = true;
                        electronicDataConfirm.ShowDialog(this);
                        // Same hull, centre and box as the file export. If no borehole matches,
                        // Min throws and the catch shows the failure message.
                        List<Microsoft.Xna.Framework.Vector3> hull = ConvexHull.getPoly(Enumerable.Select<Borehole.Borehole, Microsoft.Xna.Framework.Vector3>(Enumerable.Where<Borehole.Borehole>(this.Main.getTerrain().BoreholesList, x => Enumerable.Any<HOLE>(Enumerable.First(Enumerable.Where(DBICKFORD.LISTPATH, p => p.ID == path)).HOLES, p => p.HOLEID == x.Number.ToString())), x => x.Position).ToList<Microsoft.Xna.Framework.Vector3>());
                        Microsoft.Xna.Framework.Vector3 centerOfPoints = Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(hull);
                        ConvertBetweenUTMandLatLong utmToLatLong = new ConvertBetweenUTMandLatLong();
                        utmToLatLong.X = centerOfPoints.X + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                        utmToLatLong.Y = centerOfPoints.Y + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                        utmToLatLong.Zone = this.zone;
                        utmToLatLong.Hemi = this.north ? ConvertBetweenUTMandLatLong.Hemisphere.Northern : ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                        utmToLatLong.ToLatLon();
                        double latitude = utmToLatLong.Latitude;
                        double minEasting = (double) Enumerable.Min<Microsoft.Xna.Framework.Vector3>(hull, x => x.X) + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                        double maxEasting = (double) Enumerable.Max<Microsoft.Xna.Framework.Vector3>(hull, x => x.X) + (double) this.Main.getConfiguration().getInitialCoordinates()[0];
                        double minNorthing = (double) Enumerable.Min<Microsoft.Xna.Framework.Vector3>(hull, x => x.Y) + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                        double maxNorthing = (double) Enumerable.Max<Microsoft.Xna.Framework.Vector3>(hull, x => x.Y) + (double) this.Main.getConfiguration().getInitialCoordinates()[1];
                        // Four corners for the tag, built from the same min and max values as the
                        // DET_ZONE box.
                        List<RFID_dll.utm> utmList = new List<RFID_dll.utm>();
                        // The (int) cast truncates toward zero, so these corners can differ by one
                        // from the rounded corners written to the export file. They go in
                        // clockwise order: upper left, upper right, lower right, lower left.
                        utmList.Add(new RFID_dll.utm((int) minEasting, (int) maxNorthing));
                        utmList.Add(new RFID_dll.utm((int) maxEasting, (int) maxNorthing));
                        utmList.Add(new RFID_dll.utm((int) maxEasting, (int) minNorthing));
                        utmList.Add(new RFID_dll.utm((int) minEasting, (int) minNorthing));
                        string letter = this.getLetter(latitude);
                        // BLASTNAME is the stored value. It has been cleaned and padded only if
                        // the file export already ran in this dialog. The boolean result picks the
                        // message.
                        if (this.rfid.WriteBlastPlanToTag(false, path, this.DBICKFORD.BLASTNAME, intList.ToArray(), new List<int>().ToArray(), letter, this.zone, utmList.ToArray()))
                            MessageBox.Show("The PATH '" + path + "' was transfered successfuly to the PU " +
                                tag_pu.ToString("D4") + ".", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else
                            MessageBox.Show("The PATH '" + path + "' was NOT transfered to the PU " +
                                tag_pu.ToString("D4") + "!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                    MessageBox.Show("There is no path assigned to this PU (" + tag_pu.ToString("D4") + ")!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                // Failures from the hull, the conversion or the tag write end here, with the
                // exception's message appended.
                MessageBox.Show("The PATH was NOT transfered to the PU!\n" + ex.Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Maps a latitude to its 8-degree band letter. For example, 41.2 gives floor(5.15) = 5,
        /// which is "T". -12 gives floor(1.5) = 1, which is "L", and -0.5 gives 0, which is "M". A
        /// latitude of 80 or more north, or below -80 south, falls outside both switches and
        /// returns "".
        /// </summary>
        private string getLetter(double lat)
        {
            if (lat >= 0.0)
            {
                switch ((int) Math.Floor(lat / 8.0))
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
                }
            }
            else
            {
                switch ((int) Math.Floor((double) -lat / 8.0))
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
                }
            }
            // An empty letter goes into the DET_ZONE and into the tag write as it is.
            return "";
        }

        /// <summary>
        /// Disposing components releases the timer and tooltip created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with fixed sizes and positions and translates the field labels
        /// through Main. It enables the polling timer and wires the Load, FormClosing, grid and
        /// button handlers. displayName is limited to 8 characters and fullName to 128, matching
        /// the padding and cutting done on export.
        /// </summary>
        private void InitializeComponent(Main Main)
        {
            this.components = new Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportToBlastMachine));
            this.label1 = new Label();
            this.displayName = new TextBox();
            this.label2 = new Label();
            this.fullName = new TextBox();
            this.label3 = new Label();
            this.site = new TextBox();
            this.label4 = new Label();
            this.Location = new TextBox();
            this.label5 = new Label();
            this.Comments = new RichTextBox();
            this.label6 = new Label();
            this.dataGridView = new DataGridView();
            this.toolTip1 = new ToolTip(this.components);
            this.button1 = new Button();
            this.buttonRFID = new Button();
            this.buttonOk = new Button();
            this.timerCheckTag = new Timer(this.components);
            this.pictureBox1 = new PictureBox();
            this.buttonItemExportToBlastMachine = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.label7 = new Label();
            this.label8 = new Label();
            ((ISupportInitialize) this.dataGridView).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 20);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = Translation.getTranslation("Display Name:", Main);
            this.displayName.Location = new System.Drawing.Point(94, 20);
            this.displayName.Margin = new Padding(2);
            this.displayName.MaxLength = 8;
            this.displayName.Name = "displayName";
            this.displayName.Size = new System.Drawing.Size(386, 20);
            this.displayName.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = Translation.getTranslation("Full Name:", Main);
            this.fullName.Location = new System.Drawing.Point(94, 43);
            this.fullName.Margin = new Padding(2);
            this.fullName.MaxLength = 128;
            this.fullName.Name = "fullName";
            this.fullName.Size = new System.Drawing.Size(386, 20);
            this.fullName.TabIndex = 1;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 69);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = Translation.getTranslation("Site:", Main);
            this.site.Location = new System.Drawing.Point(94, 67);
            this.site.Margin = new Padding(2);
            this.site.MaxLength = 255;
            this.site.Name = "site";
            this.site.Size = new System.Drawing.Size(386, 20);
            this.site.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 93);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = Translation.getTranslation("Location:", Main);
            this.Location.Location = new System.Drawing.Point(94, 91);
            this.Location.Margin = new Padding(2);
            this.Location.MaxLength = 255;
            this.Location.Name = "Location";
            this.Location.Size = new System.Drawing.Size(386, 20);
            this.Location.TabIndex = 3;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 118);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = Translation.getTranslation("Comments:", Main);
            this.Comments.Location = new System.Drawing.Point(94, 116);
            this.Comments.Margin = new Padding(2);
            this.Comments.MaxLength = 255;
            this.Comments.Name = "Comments";
            this.Comments.Size = new System.Drawing.Size(386, 66);
            this.Comments.TabIndex = 4;
            this.Comments.Text = "";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 212);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 26);
            this.label6.TabIndex = 0;
            this.label6.Text = "Serial\r\nNumber:";
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BackgroundColor = Color.White;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(94, 212);
            this.dataGridView.Margin = new Padding(2);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 31;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView.Size = new System.Drawing.Size(385, 126);
            this.dataGridView.TabIndex = 5;
            this.dataGridView.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
            this.dataGridView.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
            this.button1.Location = new System.Drawing.Point(283, 385);
            this.button1.Margin = new Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(59, 56);
            this.button1.TabIndex = 7;
            this.button1.Text = "Close";
            this.toolTip1.SetToolTip(this.button1, "Close");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.buttonRFID.Enabled = false;
            this.buttonRFID.Image = Properties.Resources.rfid1;
            this.buttonRFID.Location = new System.Drawing.Point(419, 385);
            this.buttonRFID.Margin = new Padding(2);
            this.buttonRFID.Name = "buttonRFID";
            this.buttonRFID.Size = new System.Drawing.Size(59, 56);
            this.buttonRFID.TabIndex = 9;
            this.toolTip1.SetToolTip(this.buttonRFID, "Use RFID");
            this.buttonRFID.UseVisualStyleBackColor = true;
            this.buttonRFID.Click += new EventHandler(this.buttonRFID_Click);
            this.buttonOk.Image = Properties.Resources.elec_det_blast_machine;
            this.buttonOk.Location = new System.Drawing.Point(351, 385);
            this.buttonOk.Margin = new Padding(2);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(59, 56);
            this.buttonOk.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonOk, "Export to File");
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.timerCheckTag.Enabled = true;
            this.timerCheckTag.Interval = 1000;
            this.timerCheckTag.Tick += new EventHandler(this.timerCheckTag_Tick);
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = Properties.Resources.teldaria;
            this.pictureBox1.Location = new System.Drawing.Point(17, 386);
            this.pictureBox1.Margin = new Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(200, 41);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.buttonItemExportToBlastMachine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItemExportToBlastMachine.ForeColor = Color.Gray;
            this.buttonItemExportToBlastMachine.Image = Properties.Resources.elec_det_blast_machine;
            this.buttonItemExportToBlastMachine.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItemExportToBlastMachine.Name = "buttonItemExportToBlastMachine";
            this.buttonItemExportToBlastMachine.SubItemsExpandWidth = 14;
            this.buttonItemExportToBlastMachine.Text = "Export Blast\r\nMachine";
            this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem1.ForeColor = Color.Gray;
            this.buttonItem1.Image = Properties.Resources.elec_det_blast_machine;
            this.buttonItem1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItemsExpandWidth = 14;
            this.buttonItem1.Text = "Export Blast\r\nMachine";
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 9.857143f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label7.Location = new System.Drawing.Point(448, 351);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(31, 17);
            this.label7.TabIndex = 18;
            this.label7.Text = "NO";
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 9.857143f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label8.Location = new System.Drawing.Point(290, 351);
            this.label8.Margin = new Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(154, 17);
            this.label8.TabIndex = 17;
            this.label8.Text = "XD/DT5 Detonators:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 448);
            this.Controls.Add(label7);
            this.Controls.Add(label8);
            this.Controls.Add(buttonRFID);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(button1);
            this.Controls.Add(buttonOk);
            this.Controls.Add(dataGridView);
            this.Controls.Add(Comments);
            this.Controls.Add(Location);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(site);
            this.Controls.Add(label4);
            this.Controls.Add(fullName);
            this.Controls.Add(label3);
            this.Controls.Add(displayName);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportToBlastMachine";
            this.Text = "Export";
            this.FormClosing += new FormClosingEventHandler(this.ExportToBlastMachine_FormClosing);
            this.Load += new EventHandler(this.ExportToBlastMachine_Load);
            ((ISupportInitialize) this.dataGridView).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
