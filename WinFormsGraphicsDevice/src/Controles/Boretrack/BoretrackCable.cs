/*
 * Imports cable survey data from a file or from device text and turns each record's heading and
 * inclination samples into a chain of 3D positions, which it stores on the boreholes the user
 * picks. buttonData_Click or the device constructor fills cableData and sets label1 to "OK", and
 * buttonOk_Click needs that before it asks BoretrackSelectNumber which borehole number goes with
 * each record's P. The view direction in pointsView, or the value in doubleInputNorth, rotates the
 * headings into terrain axes. canMove lets updateAzimuth write the north box without its
 * ValueChanged handler rebuilding pointsView.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public partial class BoretrackCable : Form
    {
        Main Main;
        /// <summary>
        /// When false, doubleInputNorth_ValueChanged returns early; only updateAzimuth clears it,
        /// and only around its own write.
        /// </summary>
        bool canMove = true;
        string textFromDevice = "";
        /// <summary>
        /// Two points that set the view direction: the first is the center of the borehole
        /// positions and the last sits 5 units away; headings are taken relative to last minus
        /// first.
        /// </summary>
        public List<Vector3> pointsView = new List<Vector3>();
        /// <summary>
        /// Mirrors checkBox1; it is written only in checkBox1_CheckedChanged.
        /// </summary>
        public bool useNorth = true;

        /// <summary>
        /// Parsed records; stays empty after a failed or unsupported import, which keeps label1 at
        /// "-" and blocks buttonOk_Click.
        /// </summary>
        List<boretrackCableData> cableData = new List<boretrackCableData>();
        public BoretrackCable(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            try
            {
                // Default view direction is +Y from the center; if this throws, the catch leaves
                // pointsView with fewer than two points and buttonOk_Click will refuse to run.
                pointsView.Add(Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()));
                pointsView.Add(pointsView.First() + Vector3.UnitY * 5);

            }
            catch { }
        }

        /// <summary>
        /// Same setup as the other constructor, then parses textFromDevice at once, so the form
        /// opens with data already loaded.
        /// </summary>
        public BoretrackCable(Main Main, string textFromDevice)
        {
            this.Main = Main;
            this.textFromDevice = textFromDevice;
            InitializeComponent();
            try
            {
                pointsView.Add(Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()));
                pointsView.Add(pointsView.First() + Vector3.UnitY * 5);
            }
            catch { }
            readFromDevice();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        #region" Functions"
        /// <summary>
        /// Picks a file, chooses the parser by its lower-cased extension, and reports the result
        /// through label1 and a toast.
        /// </summary>
        private void buttonData_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog o = new OpenFileDialog();
                if (o.ShowDialog() == DialogResult.OK)
                {
                    // The format flags are reset before parsing because buttonOk_Click branches on
                    // them for the whole import.
                    isQPH = false;
                    isdm4 = false;
                    cableData = new List<boretrackCableData>();
                    try
                    {
                        switch (Path.GetExtension(o.FileName).ToLower())
                        {
                            case ".rhd":
                                
                                cableData = FileOperations.getBoretrackCableDataRHD(o.FileName);

                                if (cableData.Count > 0)
                                {
                                    // Only the first record's useInvalidData flag decides whether
                                    // the whole RHD import is thrown away.
                                    if (cableData.First().useInvalidData)
                                    {
                                        cableData = new List<boretrackCableData>();
                                        MessageBox.Show("Invalid Data.\nUse CSS data format.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    }
                                    else if (cableData.Any(x => x.W != 0))
                                    {
                                        // Unchecking fires checkBox1_CheckedChanged, which enables
                                        // the north box; setting its value then fires
                                        // doubleInputNorth_ValueChanged and rebuilds pointsView
                                        // from the first non-zero W.
                                        checkBox1.Checked = false;
                                        doubleInputNorth.Value = cableData.Where(x => x.W != 0).First().W;
                                    }
                                }
                              
                                break;
                            case ".dm4":
                                cableData = FileOperations.getBoretrackCableDataDM4(o.FileName, Main);
                                isdm4 = true;
                                break;
                            case ".qph":    
                                cableData = FileOperations.getBoretrackCableDataQPH(o.FileName, Main);
                                isQPH = true;
                                break;
                            // cableData stays empty here, so the empty-data toast below also
                            // shows.
                            default:
                                DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Incorrect file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                                label1.Text = "-";
                                break;

                        }
                    }
                    catch
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Problems importing the file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        label1.Text = "-";
                    }
                    // Runs after the catch too, so a parse failure ends with label1 at "-".
                    if (cableData.Count > 0)
                    {
                        label1.Text = "OK";
                        DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, DevComponents.DotNetBar.eToastGlowColor.None);
                    }
                    else
                    {
                        DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Problems with the data file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                        label1.Text = "-";
                    }
                }
            }
            catch {
                DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Problems importing the file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                label1.Text = "-";
            }
        }


        /// <summary>
        /// Reads textFromDevice as RHD text; the second argument of true is what separates this
        /// call from the file-path call in buttonData_Click.
        /// </summary>
        private void readFromDevice()
        {
            try
            {
                isQPH = false;
                cableData = FileOperations.getBoretrackCableDataRHD(textFromDevice, true);
                if (cableData.Count > 0)
                {
                    label1.Text = "OK";
                    DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, DevComponents.DotNetBar.eToastGlowColor.None);
                }
                else
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Problems with the data file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    label1.Text = "-";
                }
            }
            catch
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Problems importing the file...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                label1.Text = "-";
            }
        }
        /// <summary>
        /// Writes the angle of the current pointsView direction into the north box. The mirror
        /// makes it a 0 to 360 value: if angleBetweenVectors gives 90 for a direction with negative
        /// X, the box shows 270.
        /// </summary>
        public void updateAzimuth()
        {
            try
            {
                if (pointsView.Count < 2)
                {
                    return;
                }

                // Unlike buttonOk_Click, this difference is not flattened to the XY plane before
                // the angle is taken.
                Vector3 direction = pointsView.Last() - pointsView.First();
                float declivity = Mathes.angleBetweenVectors(direction, Vector3.UnitY);
                if (direction.X < 0)
                {
                    declivity = 360 - declivity;
                }
                // Suppresses the ValueChanged rebuild so pointsView keeps the points it was
                // computed from.
                canMove = false;
                doubleInputNorth.Value = declivity;
                canMove = true;
            }
            catch { }
        }

        #endregion
        /// <summary>
        /// Checks the gates, maps records to boreholes, then builds each record's path by adding
        /// one segment per sample from a start at the origin, and closes the form. An exception
        /// aborts everything silently and leaves the form open, but boreholes already updated keep
        /// their new data.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
               
                if (pointsView.Count < 2)
                {
                    MessageBox.Show("You must select the point of view at the terrain!", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // label1 holding "OK" serves as the flag that cableData has loaded.
                if (label1.Text != "OK")
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("Complete the previous information...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                // Filled by the dialog; each inner list is read as [borehole Number, record P].
                List<List<int>> listOfNumbers = new List<List<int>>();
                BoretrackSelectNumber BSN = new BoretrackSelectNumber(Main, cableData.Select(x => x.P).ToList(), listOfNumbers);
                BSN.ShowDialog(this);
                if (listOfNumbers.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, Translation.getTranslation("You must associate boreholes to the data...", Main), null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }

                for (int x = 0; x < cableData.Count; x++)
                {
                    // R is the segment length for every sample; only the last segment can get
                    // another length.
                    float lenght = (float)cableData[x].R;
                    Vector3 previousPos = new Vector3(0, 0, 0);

                    List<Vector3> cabEletrictPositions = new List<Vector3>();
                    double boAzim = 0;

                    // DM4 starts at sample 1, so sample 0 adds no segment, and the north box is
                    // never used for it.
                    if (isdm4)
                    {
                        for (int i = 1; i < cableData[x].data.Count; i++)
                        {
                            Vector3 pos1 = Vector3.Zero;
                            double dim = cableData[x].data[i].Heading;
                            double decl = Math.Abs(cableData[x].data[i].Inclination);
                            double depth = cableData[x].W;
                            // The view direction is flattened to XY and normalized, and its angle
                            // from +Y is mirrored to 0 to 360 the same way updateAzimuth does it.
                            Vector3 vision = pointsView.Last() - pointsView.First();
                            vision = new Vector3(vision.X, vision.Y, 0);
                            vision.Normalize();

                            double angleBv = Mathes.angleBetweenVectors(Vector3.UnitY, vision);

                            if (vision.X < 0)
                                angleBv = 360 - angleBv;

                            // Turns the heading into an angle from the X axis in degrees, offset
                            // by the view angle: with angleBv 0 and heading 90, dim is 0, so the
                            // segment points along +X.
                            dim = (90 - angleBv) - dim;

                            // The last DM4 segment uses H instead of R, but only when |H| exceeds
                            // 0.01.
                            if (i == cableData[x].data.Count - 1 && Math.Abs(cableData[x].H) > 0.01)
                            {
                                lenght = (float)cableData[x].H;
                            }
                           
                            if (i == 1)
                            {
                                cabEletrictPositions.Add(previousPos);

                            }

                            // Spherical step: sin(180-decl) equals sin(decl) and cos(180-decl)
                            // equals -cos(decl), so inclination 0 points straight down. With
                            // length 2, decl 0 the step is (0,0,-2); with decl 90 and dim 0 it is
                            // about (2,0,0).
                            pos1 = new Vector3(lenght * (float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Cos(((dim) / 180 * Math.PI)),
                   lenght * (float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Sin(((dim) / 180 * Math.PI)),
                   lenght * (float)Math.Cos(((180 - decl) / 180 * Math.PI)));
                            cabEletrictPositions.Add(previousPos + pos1);
                            previousPos = cabEletrictPositions.Last();
                        }
                    }
                    else
                    {
                        for (int i = 0; i < cableData[x].data.Count; i++)
                        {
                            Vector3 pos1 = Vector3.Zero;
                            double dim = cableData[x].data[i].Heading;
                            double decl = Math.Abs(cableData[x].data[i].Inclination);
                            double depth = cableData[x].W;
                            Vector3 vision = pointsView.Last() - pointsView.First();
                            vision = new Vector3(vision.X, vision.Y, 0);
                            vision.Normalize();

                            double angleBv = Mathes.angleBetweenVectors(Vector3.UnitY, vision);
                            // When checked, the box's value replaces the computed view angle, but
                            // the mirror below still applies if vision.X is negative.
                            if (checkBox1.Checked)
                            {
                                angleBv = doubleInputNorth.Value;

                            }
                            if (vision.X < 0)
                                angleBv = 360 - angleBv;

                            dim = (90 - angleBv) - dim;

                            // On the last sample an RHD record shortens the segment by H: with R 3
                            // and H 1 it is 2 long.
                            if (i == cableData[x].data.Count - 1 && !isQPH)
                            {
                                if(isdm4)
                                    lenght = (float)cableData[x].H;
                                else
                                    lenght -= (float)cableData[x].H;

                            }
                            // QPH uses H itself as the last segment's length.
                            if (i == cableData[x].data.Count - 1 && isQPH)
                            {
                                lenght = (float)cableData[x].H;

                            }
                            if (i == 0)
                            {
                                cabEletrictPositions.Add(previousPos);

                            }

                            // The first QPH segment keeps a length of 1 whatever R is.
                            if (i == 0 && isQPH)
                                pos1 = new Vector3((float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Cos(((dim) / 180 * Math.PI)),
                                 (float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Sin(((dim) / 180 * Math.PI)),
                                 (float)Math.Cos(((180 - decl) / 180 * Math.PI)));
                            else
                                pos1 = new Vector3(lenght * (float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Cos(((dim) / 180 * Math.PI)),
                                 lenght * (float)Math.Sin((180 - decl) / 180 * Math.PI) * (float)Math.Sin(((dim) / 180 * Math.PI)),
                                 lenght * (float)Math.Cos(((180 - decl) / 180 * Math.PI)));


                            cabEletrictPositions.Add(previousPos + pos1);
                            previousPos = cabEletrictPositions.Last();

                        }


                    }
                    // Removes repeated positions, such as a zero-length segment landing on the
                    // point before it.
                    cabEletrictPositions = cabEletrictPositions.Distinct().ToList();
                    Vector3 vectTopEnd = cabEletrictPositions.Last() - cabEletrictPositions.First();
                    // With a zero overall vector the azimuth stays 0; otherwise it is the
                    // flattened start-to-end direction measured from +Y and mirrored to 0 to 360.
                    if (vectTopEnd != Vector3.Zero)
                    {
                        vectTopEnd = new Vector3(vectTopEnd.X, vectTopEnd.Y, 0);
                        boAzim = Mathes.angleBetweenVectors(vectTopEnd, Vector3.UnitY);
                        if (vectTopEnd.X < 0)
                            boAzim = 360 - boAzim;

                    }

                    // Set once a borehole has been updated, so each record goes to at most the
                    // first matching pair and the first borehole with that number.
                    bool leave = false;
                    for (int i = 0; i < listOfNumbers.Count; i++)
                    {
                        // A pair whose P matches but whose borehole number is absent is skipped,
                        // and the search goes on to later pairs.
                        if (listOfNumbers[i][1] == cableData[x].P)
                        {
                            foreach (Borehole item in Main.getTerrain().BoreholesList)
                            {
                                if (item.Number == listOfNumbers[i][0])
                                {
                                    item.BoretrackMeasure = new List<Vector3>();
                                    item.BoretrackMeasure.AddRange(cabEletrictPositions);
                                    item.BoretrackNumber = cableData[x].P;
                                    item.calculateBoretrackShape();
                                    item.BoretrackAzimuth = boAzim;
                                    leave = true;
                                    break;
                                }
                            }
                            if (leave) { break; }
                        }
                    }
                }

                Close();
            }
            catch { }
        }

        /// <summary>
        /// Runs however the form closes, including after OK, and puts the terrain back into free
        /// camera mode.
        /// </summary>
        private void BoretrackCable_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(global::WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FreeCam);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBox1.Checked)
            {
                // Setting 0 fires ValueChanged, which rebuilds pointsView; the lines below set it
                // again to the default +Y direction.
                doubleInputNorth.Value = 0;
                try
                {
                    pointsView = new List<Vector3>();
                    pointsView.Add(Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()));
                    pointsView.Add(pointsView.First() + Vector3.UnitY * 5);


                }
                catch { }


            }
            doubleInputNorth.Enabled = !checkBox1.Checked;
            useNorth = checkBox1.Checked;
        }
        bool isQPH = false;
        bool isdm4 = false;
        /// <summary>
        /// Rebuilds pointsView from the box: the center plus 5 times UnitY after
        /// Mathes.RotationXYbyAnyDegrees with the negated value, so the direction follows the typed
        /// angle.
        /// </summary>
        private void doubleInputNorth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips the rebuild while updateAzimuth writes a value taken from pointsView
                // itself.
                if (!canMove)
                {
                    return;
                }
                pointsView = new List<Vector3>();
                pointsView.Add(Mathes.getCenterOfPoints(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()));

                Vector3 pos = Mathes.RotationXYbyAnyDegrees(Vector3.UnitY, Vector3.Zero, (float)-doubleInputNorth.Value);
                pointsView.Add(pointsView.First() + pos * 5);


            }
            catch { }

        }
    }
}
