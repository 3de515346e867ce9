/*
 * Ribbon handlers on the main form, plus the routine that applies map data read from a file. Most
 * handlers check the terrain, the project grid or the connection before opening a dialog or
 * control, and show a toast when a check fails. setMapAndInformation finds a centre point and
 * drops file structures that match valid database structures near it. It asks before importing the
 * rest, and a conflict dialog sets structureFromFileOption and structureFromFileKeep to decide
 * what happens to coincident ones. It then writes zone, hemisphere and correction values to the
 * UI, the vibration options and the stored configuration, raising isReadingFile while it changes
 * the correction switch.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Calvobex.GoogleMap;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles.Export;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Fragmentation;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Controles.Import.Vibration;
using WinFormsGraphicsDevice.Controles.Pattern;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using WinFormsGraphicsDevice.Controles.WebControls;
using WinFormsGraphicsDevice.Wipware;
using NGenerics.DataStructures.General;
using Newtonsoft.Json;
using dllWeldetixFileServer;
using iRedes_dll;
using DevComponents.DotNetBar.Rendering;
using Color = System.Drawing.Color;
using System.Net.Http;
using ClosedXML.Excel;
using DevComponents.DotNetBar.Ribbon;
using System.IO;
using System.Diagnostics.Eventing.Reader;
using System.Net.Sockets;
using Optimization = WinFormsGraphicsDevice.Controles.Optimization;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Mathes = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Main Form Class...
    /// </summary>
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        #region Webserver
        private void buttonUploadVibrationData_Click(object sender, EventArgs e)
        {
            try
            {
                // uploadInformationChoose is read only after this modal chooser closes, and the
                // chooser is given this form in its constructor.
                new Controles.chooseInfoToBeUploadToServer(this) { Owner = this }.ShowDialog();
                WebProject webProject = new WebProject();
                // A non-zero choice needs a selected project row. Grid columns 0 to 4 fill
                // ServerId, Name, CreationData, Owner and SharedWith, and columns 0 and 4 are
                // parsed as integers. A cell that does not parse throws, and the empty catch ends
                // the handler without a message.
                if (uploadInformationChoose != 0)
                {
                    if (dataGridViewAllProjects.SelectedRows.Count == 0)
                    {
                        ToastNotification.Show(this, "Select a project on the grid...", null, 3000);
                        return;
                    }
                    else
                    {
                        webProject = new WebProject()
                        {
                            ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                            Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                            SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                        };
                    }
                }
                // Only choice 1 opens a dialog, the seismograph upload with the selected project.
                // Choice 0 and any other value close without further action.
                switch (uploadInformationChoose)
                {
                    case 0:
                        break;
                    case 1:
                        new Controles.FragmentationAndVibration.uploadSeismographData(this, webProject) { Owner = this }.ShowDialog();
                        break;
                    default:
                        break;
                }
            }
            catch
            {

            }
        }

        private void buttonProjectServerInformation_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewAllProjects.SelectedRows.Count == 0)
                {
                    ToastNotification.Show(this, "Select a project on the grid...", null, 3000);
                    return;
                }
                else
                {

                    // Uses the same column-to-field mapping as the upload handler, so a change to
                    // the grid layout must be made in both places.
                    WebProject webProject = new WebProject()
                    {
                        ServerId = Convert.ToInt32(dataGridViewAllProjects[0, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString()),
                        Name = dataGridViewAllProjects[1, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        CreationData = dataGridViewAllProjects[2, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        Owner = dataGridViewAllProjects[3, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString(),
                        SharedWith = Convert.ToInt32(dataGridViewAllProjects[4, dataGridViewAllProjects.SelectedRows[0].Index].Value.ToString())
                    };
                    ProjectDetails projectDetails = new ProjectDetails(this, webProject);
                    projectDetails.ShowDialog(this);
                }
            }
            catch
            {

            }
        }

        private void buttonItemCheckUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                // The version request is made only when AccesoInternet reports a connection. The
                // result arrives later through the callback passed to GetActualVersion, not as a
                // return value.
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(this, "You don't have internet connection...", null, 3000);
                    return;
                }
                else
                {
                    WebServices.GetActualVersion(verifyIfUpdateVersionIsValid);
                }
            }
            catch
            {

            }
        }

        private void verifyIfUpdateVersionIsValid(List<int> versions)
        {
            List<int> version = Application.ProductVersion.ToString().Split('.').Select(x => Convert.ToInt32(x)).Take(3).ToList();
            // The server list needs at least three numbers, because parts 0 to 2 are indexed
            // below.
            if (versions.Count < 3)
            {
                ToastNotification.Show(this, "Problems with verification of version...", null, 3000);
                return;
            }
            // Parts are compared in order, and the download page opens at the first part where the
            // local number is smaller. For example, local [2, 3, 1] against server [2, 3, 4]
            // passes parts 0 and 1 and opens the page on part 2.
            if (version[0] < versions[0])
            {
                System.Diagnostics.Process.Start("https://downloads.example/latest_update.php");
                return;
            }
            if (version[1] < versions[1])
            {
                System.Diagnostics.Process.Start("https://downloads.example/latest_update.php");
                return;
            }
            if (version[2] < versions[2])
            {
                System.Diagnostics.Process.Start("https://downloads.example/latest_update.php");
                return;
            }
            // Reached only when none of the three local parts is smaller than the server's.
            ToastNotification.Show(this, "You already have last version installed...", null, 3000);
        }
        #endregion

        #region Generate CSV files.
        private void buttonItemExportTopographyIsolineCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "csv file|*.csv";

            // The export is refused when there are no isolines, and also when every isoline has an
            // empty export point list.
            if (getTerrain().IsolinesTerrain.Count == 0)
            {
                ToastNotification.Show(this, "You don't have isolines...", null, 3000);
                return;
            }
            if (!getTerrain().IsolinesTerrain.Any(x => x.PointsToExportIsolinesTerrain.Count > 0))
            {
                ToastNotification.Show(this, "You don't have isolines...", null, 3000);
                return;
            }
            if (save.ShowDialog() == DialogResult.OK)
            {
                List<csvFileIsoline> lines = new List<csvFileIsoline>();
                for (int j = 0; j < Terrain.IsolinesTerrain.Count; j++)
                {
                    // Each coordinate gets three decimals, and a comma is swapped for a dot so the
                    // file uses a dot separator in any culture. For example, 1234.5678 formats as
                    // "1234,568" in a comma culture and is written as "1234.568". The "0.000"
                    // format has no group separator, so only the decimal comma is changed.
                    lines.AddRange(Terrain.IsolinesTerrain[j].PointsToExportIsolinesTerrain.Select(x => new csvFileIsoline
                    {
                        X = string.Format("{0:0.000}", x.X).Replace(",", "."),
                        Y = string.Format("{0:0.000}", x.Y).Replace(",", "."),
                        Z = string.Format("{0:0.000}", x.Z).Replace(",", ".")
                    }).ToList());
                }

                // WriteCSV reports success as a bool, and the toast tells the user which way it
                // went.
                if (FileOperations.WriteCSV<csvFileIsoline>(lines, save.FileName))
                {
                    ToastNotification.Show(this, "File exported...", null, 3000);
                }
                else
                {
                    ToastNotification.Show(this, "Problems to export file...", null, 3000);
                }
            }
        }
        #endregion
        #region Open Close Form
        public static bool IsFormOpen(string formName)
        {
            // Matches on the Form.Name property, not on type or caption, and returns true if any
            // open form has that name.
            return Application.OpenForms.Cast<Form>().Any(form => form.Name == formName);
        }
        #endregion
        #region Wipware
        private void buttonItemWipWare_Click(object sender, EventArgs e)
        {
            try
            {
                bool primarySources = true;
                // Scans the XNA host's child controls from last to first for an exact
                // WipwareControl type. GetType equality means a subclass would not count. Only one
                // instance is ever added, so repeated clicks do nothing.
                for (int i = getXNA().Controls.Count - 1; i >= 0; i--)
                {
                    if (getXNA().Controls[i].GetType() == typeof(WipwareControl))
                    {
                        primarySources = false;
                        break;
                    }
                }
                if (primarySources)
                {
                    // The ribbon is disabled before the control is docked over the whole host and
                    // brought to the front.
                    setEnableRibbonControl(false);
                    WipwareControl primarySourcesControl = new WipwareControl();
                    getXNA().Controls.Add(primarySourcesControl);
                    primarySourcesControl.Dock = DockStyle.Fill;
                    primarySourcesControl.BringToFront();
                    primarySourcesControl.Visible = true;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Fragmentation Prediction
        private void buttonItemFragmentationPrediction_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order and stop at the first failure. The LineNumber > -1 test
                // accepts row 0, while the final test needs a production hole with LineNumber
                // above 0 and charge above 0.1. For example, charged production holes all on row 0
                // pass the first three checks and fail the last with "Invalid Holes".
                if (!getTerrain().BoreholesList.Any(x => x.Type == Borehole.typeOfBorehole.Production))
                {
                    ToastNotification.Show(this, "You need production's boreholes...", null, 3000);
                    return;
                }
                if (!getTerrain().BoreholesList.Any(x => x.LineNumber > -1))
                {
                    ToastNotification.Show(this, "You nedd to define the rows for each borehole...", null, 3000);
                    return;
                }
                if (getTerrain().BoreholesList.Sum(x => x.getCharge) < 0.1)
                {
                    ToastNotification.Show(this, "You nedd to define the charge of your boreholes...", null, 3000);
                    return;
                }
                if (getTerrain().BoreholesList.Where(x => x.Type == Borehole.typeOfBorehole.Production && x.LineNumber > 0 && x.getCharge > 0.1).ToList().Count == 0)
                {
                    ToastNotification.Show(this, "Invalid Holes...", null, 3000);
                    return;
                }
            }
            catch
            {
            }
            // The dialog sits after the try block, so it opens when every check passes and also
            // when a check throws, since the catch swallows the exception.
            FragmentationPrediction fragmentationPrediction = new FragmentationPrediction(this);
            fragmentationPrediction.ShowDialog(this);
        }
        #endregion

        #region Add a new row in pattern
        private void buttonItemEditSpacing_Click(object sender, EventArgs e)
        {
            // The cast assumes sender is a ButtonItem. The three edit handlers differ only in
            // which button they pass to enableDesableButtons.
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemEditBurden_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemAddRow_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemAddRowLastRow_Click(object sender, EventArgs e)
        {
            try
            {
                // At least two boreholes are needed before the row test below.
                if (Terrain.BoreholesList.Count < 2)
                {
                    ToastNotification.Show(this, "You need to have a minimum of two boreholes at the last row created to use this function...", null, 3000);
                    return;
                }
                if (Terrain.BoreholesList.Select(x => new Tuple<Borehole, int>(x, Terrain.BoreholesList.Where(y => y.LineNumber == x.LineNumber && x.LineNumber > 0).Count())).Where(x => x.Item2 > 1).Count() == 0)
                {
                    ToastNotification.Show(this, "You need to define a row at least two boreholes...", null, 3000);
                    return;
                }
                // The terrain status is set to AddLastRow before the form is shown. The form is
                // modeless and topmost, the ribbon stays disabled, and the view switches to 2D.
                Configuration.setStatusTerrain(Configuration.StatusTerrain.AddLastRow);
                AddRowUsingSpacing = new AddRowUsingSpacing(this);
                setEnableRibbonControl(false);
                AddRowUsingSpacing.Show(this);
                AddRowUsingSpacing.TopMost = true;
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
            }
            catch
            {
            }
        }
        #endregion
        #region Optimization
        private void buttonItemOptimization_Click(object sender, EventArgs e)
        {
            // Optimization resolves through the alias to the control in Controles. It is given
            // backupInformationOptimization along with this form.
            Optimization optimization = new Optimization(this, backupInformationOptimization);
            optimization.ShowDialog(this);
        }
        #endregion   

        #region Attenuation
        private void switchButtonRegression_ValueChanged(object sender, EventArgs e)
        {
            // The regression and scaled-distance switches only ask the vibration options to
            // refresh.
            MyVibrationOptions.updateInfo();
        }

        private void switchButtonScaledDistance_ValueChanged(object sender, EventArgs e)
        {
            MyVibrationOptions.updateInfo();
        }

        private void switchButtonLogScale_ValueChanged(object sender, EventArgs e)
        {
            // isLog is copied from the switch before updateInfo, so the refresh sees the new scale
            // setting.
            MyVibrationOptions.isLog = switchButtonLogScale.Value;
            MyVibrationOptions.updateInfo();
        }
        #endregion
        #region Map Open and Save
        /// <summary>
        /// Applies the map information and structures read from a file
        /// </summary>
        public void setMapAndInformation()
        {
            try
            {
                // When UseIt is false nothing from the file is applied: no structures, zone,
                // hemisphere or corrections.
                if (mapInformationAndStructures.UseIt == false)
                {
                    return;
                }
                // The centre is the mean position from the first non-empty source in this order:
                // boreholes from Histogram.getMic for the current time window, then terrain
                // boreholes, then triangulation vertices.
                Vector3 myCenter = new Vector3();
                Controles.MicOptions mic = Histogram.getMic(this, myVibrationOptions.timeWindow);
                if (mic.boreholes.Count > 0)
                {
                    myCenter = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                }
                else
                {
                    if (getTerrain().BoreholesList.Count > 0)
                    {
                        myCenter = Mathes.getCenterOfPoints(getTerrain().BoreholesList.Select(x => x.Position).ToList());
                    }
                    else
                    {
                        myCenter = Mathes.getCenterOfPoints(getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                    }
                }

                // The local centre is shifted by the first two initial coordinates, and by the
                // correction only when UserCorrection is on, so it can be compared with the X and
                // Y of database structures. For example, centre (10, 20), correction (5, -5)
                // switched on and initial coordinates (300000, 6000000) give (300015, 6000015).
                myCenter.X += (float)((getConfiguration().UserCorrection ? getConfiguration().CorrectionX : 0) + getConfiguration().getInitialCoordinates()[0]);
                myCenter.Y += (float)((getConfiguration().UserCorrection ? getConfiguration().CorrectionY : 0) + getConfiguration().getInitialCoordinates()[1]);
                // Keeps valid database structures strictly closer than 5000 to the centre in the
                // XY plane. File structures equal to any of these, after conversion by
                // getFromStructurePHP, are then removed, so only new ones trigger the import
                // prompt.
                List<Structure> allValidStructures = DatabaseExtraction.getAllStructures(this).Where(x => Vector2.Distance(new Vector2((float)x.X, (float)x.Y), new Vector2(myCenter.X, myCenter.Y)) < 5000 && x.Valid).ToList();
                MapInformationAndStructures.Structures = MapInformationAndStructures.Structures.Where(x => !allValidStructures.Any(p => Structure.isEquals(MapInformationAndStructures.getFromStructurePHP(x, this), p))).ToList();


                if (MapInformationAndStructures.Structures.Count > 0)
                {
                    if (MessageBox.Show("The file contain structures. Do you want to import them?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // This list holds every database structure, with no distance or validity
                        // filter. It is read once before the loop, so inserts and deletes made
                        // during the loop do not change later coincidence tests.
                        List<Structure> allStructures = DatabaseExtraction.getAllStructures(this);

                        // Starting with structureFromFileKeep false makes the first conflict open
                        // the dialog. Once it is true, later conflicts reuse the current
                        // structureFromFileOption without asking.
                        structureFromFileKeep = false;
                        // Set by option 3. The loop stops at the next iteration, and the structure
                        // that raised it is not inserted.
                        bool doNothingAnymore = false;
                        for (int i = 0; i < MapInformationAndStructures.Structures.Count; i++)
                        {
                            if (doNothingAnymore)
                            {
                                break;
                            }
                            // Copies every field of the file record into a new Structure, building
                            // the colour from the R, G and B bytes.
                            Structure structure = new Structure(this) { Color = Color.FromArgb(MapInformationAndStructures.Structures[i].R, MapInformationAndStructures.Structures[i].G, MapInformationAndStructures.Structures[i].B), Cx = MapInformationAndStructures.Structures[i].Cx, Cy = MapInformationAndStructures.Structures[i].Cy, Id = MapInformationAndStructures.Structures[i].Id, Latitude = MapInformationAndStructures.Structures[i].Latitude, Logitude = MapInformationAndStructures.Structures[i].Logitude, Name = MapInformationAndStructures.Structures[i].Name, Ppv = MapInformationAndStructures.Structures[i].Ppv, PpvFinlandCalculator = MapInformationAndStructures.Structures[i].PpvFinlandCalculator, Valid = MapInformationAndStructures.Structures[i].Valid, X = MapInformationAndStructures.Structures[i].X, Y = MapInformationAndStructures.Structures[i].Y };
                            // A conflict is a stored structure whose point (X + Cx, Y + Cy) lies
                            // less than 1 from the incoming one. For example, stored (100, 200)
                            // against incoming (100.5, 200.3) is about 0.58 apart and counts as a
                            // conflict.
                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                            {
                                if (!structureFromFileKeep)
                                {
                                    importStructuresFromFile importStructuresFromFile = new importStructuresFromFile(this, MapInformationAndStructures.Structures[i]);
                                    importStructuresFromFile.ShowDialog(this);
                                }
                                switch (structureFromFileOption)
                                {
                                    // Option 0 replaces: it deletes the first coincident stored
                                    // structure, then inserts the incoming one.
                                    case 0:
                                        DatabaseUpdate.tryDeleteStructure(allStructures.First(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1));
                                        DatabaseInserction.addNewStructure(structure, this);
                                        break;
                                    case 1:
                                        // Option 1 keeps both by moving the incoming Cx in steps
                                        // of 1 until no stored point is within 1. It takes at most
                                        // 100 extra steps and inserts the structure even if the
                                        // limit is reached. For example, an exact overlap becomes
                                        // 1 apart after the first step and is inserted with Cx +
                                        // 1.
                                        structure.Cx += 1;
                                        int attempts = 0;
                                        while (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1) && attempts < 100)
                                        {
                                            structure.Cx += 1;
                                            attempts++;
                                        }
                                        DatabaseInserction.addNewStructure(structure, this);
                                        break;
                                    case 3:
                                        doNothingAnymore = true;
                                        break;
                                    // Option 2, or any other value apart from 0, 1 and 3, skips
                                    // this structure without inserting it.
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // A structure with no conflict is inserted directly.
                                DatabaseInserction.addNewStructure(structure, this);
                            }
                        }
                    }
                }
                // The zone goes to the text box, to the vibration options and to the stored
                // "attenuationZone" setting.
                textBoxZone.Text = MapInformationAndStructures.Zone.ToString();
                MyVibrationOptions.Zone = MapInformationAndStructures.Zone;
                DatabaseUpdate.updateConfiguration("attenuationZone", MyVibrationOptions.Zone);
                #region Hemisferio
                // Hemi 1 means north and any other value means south. The two checkboxes are set
                // as opposites, and the choice is stored as 1 or 0 under "attenuationUseNorth".
                if (MapInformationAndStructures.Hemi == 1)
                {
                    checkBoxItemNorth.Checked = true;
                    checkBoxItemSouth.Checked = false;
                    MyVibrationOptions.hemi = ConvertBetweenUTMandLatLong.Hemisphere.Northern;
                }
                else
                {
                    checkBoxItemNorth.Checked = false;
                    checkBoxItemSouth.Checked = true;
                    MyVibrationOptions.hemi = ConvertBetweenUTMandLatLong.Hemisphere.Southern;
                }
                DatabaseUpdate.updateConfiguration("attenuationUseNorth", MyVibrationOptions.hemi == ConvertBetweenUTMandLatLong.Hemisphere.Northern ? 1 : 0);
                #endregion
                // The format shows two decimals with group separators. For example, 1234.5
                // displays as "1,234.50" in a culture that groups with commas.
                textBoxCorrectionX.Text = string.Format("{0:#,0.00}", MapInformationAndStructures.CorrectionX);
                textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", MapInformationAndStructures.CorrectionY);
                // The file's corrections overwrite the configuration, and UserCorrection is turned
                // on whatever it was before.
                getConfiguration().CorrectionX = MapInformationAndStructures.CorrectionX;
                getConfiguration().CorrectionY = MapInformationAndStructures.CorrectionY;
                getConfiguration().UserCorrection = true;

                isReadingFile = true;//SKIP EVENTS
                if (MapInformationAndStructures.UseIt)
                {
                    switchButtonUseCorrection.Value = true;
                }
                else
                {
                    switchButtonUseCorrection.Value = false;
                }
                isReadingFile = false;//NOT SKIP EVENTS
            }
            catch (Exception)
            {
                // Clears the flag so an exception thrown while the switch is being set cannot
                // leave events skipped. Clearing it is harmless when the failure happened earlier.
                isReadingFile = false;
            }
        }
        #endregion


        #region Import Vibration
        private void buttonItemImportVibration_Click(object sender, EventArgs e)
        {
            // The import dialog works on the shared MyVibrationOptions instance and is modal to
            // this form.
            ImportVibration importVibration = new ImportVibration(this, MyVibrationOptions);
            importVibration.ShowDialog(this);
        }
        #endregion
    }
}
