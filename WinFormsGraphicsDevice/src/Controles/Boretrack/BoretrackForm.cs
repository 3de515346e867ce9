/*
 * Lets the user load a probe file of timestamped P and R readings and a CDU file of per-hole
 * timing profiles, then turns each profile into a chain of 3D points and stores it on the matching
 * boreholes of the terrain. The short constructor loads nothing, while the longer one loads both
 * inputs at once; the two buttons reload one input each. Each input has a label that reads "OK"
 * only when its last load produced a non-empty list. The OK button requires both labels to read
 * "OK", asks for the borehole pairing in a dialog, optionally rotates azimuths by the arrow held
 * in Main, and builds the points, while closing the form resets the shared Main flags and terrain
 * status.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Controles.Boretrack
{
    public partial class BoretrackForm : Form
    {
        /// <summary>
        /// Sets the Main flags without changing the terrain status; the status is still reset to
        /// FreeCam when the form closes.
        /// </summary>
        public BoretrackForm(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
            Main.IsUsingBoretrakBar = true;
            Main.BoretrackBarUseNorth = true;
        }

        /// <summary>
        /// Loads both inputs immediately from the given strings and switches the terrain status to
        /// AddBoretrakView. Each input is handled on its own, so a failure in the probe data does
        /// not stop the CDU data from loading.
        /// </summary>
        public BoretrackForm(Main Main, string cdpInfo, string cdlInfo)
        {
            this.Main = Main;
            InitializeComponent();
            Main.IsUsingBoretrakBar = true;
            Main.BoretrackBarUseNorth = true;

            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.AddBoretrakView);

            try
            {
                try
                {
                    // If this throws, the catch shows a toast but does not leave, so the count
                    // check below still runs against the earlier object (the empty default) and
                    // shows a second message.
                    boretrackProbeData = FileOperations.getBoretrackProbeData(cdpInfo, true);
                }
                catch
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                    label1.Text = "-";
                }
                // label1 is the gate read by buttonOk_Click; only a non-empty probe list sets it
                // to "OK".
                if (boretrackProbeData.ProbeDataList.Count > 0)
                {
                    label1.Text = "OK";
                    ToastNotification.Show(this.Main, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, eToastGlowColor.None);
                }
                else
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("Problems with the data file...", Main), null, 3000, eToastGlowColor.None);
                    label1.Text = "-";
                }
            }
            catch
            {
                ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                label1.Text = "-";
            }

            try
            {
                try
                {
                    boretrackCDUData = FileOperations.getBoretrackCDUData(cdlInfo, true);
                }
                catch
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                    label2.Text = "-";
                }
                // Same gate for the CDU input, through label2 and the profile count.
                if (boretrackCDUData.CduDataListProfiles.Count > 0)
                {
                    label2.Text = "OK";
                    ToastNotification.Show(this.Main, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, eToastGlowColor.None);
                }
                else
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("Problems with the data file...", Main), null, 3000, eToastGlowColor.None);
                    label2.Text = "-";
                }
            }
            catch
            {
                ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                label2.Text = "-";
            }
        }

        /// <summary>
        /// Unlike the constructor, a parse failure returns right away; boretrackProbeData keeps its
        /// previous contents but label1 shows "-", which still blocks the OK button. Cancelling the
        /// dialog changes nothing.
        /// </summary>
        private void buttonProbeData_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        boretrackProbeData = FileOperations.getBoretrackProbeData(ofd.FileName);
                    }
                    catch
                    {
                        ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                        label1.Text = "-";
                        return;
                    }
                    if (boretrackProbeData.ProbeDataList.Count > 0)
                    {
                        label1.Text = "OK";
                        ToastNotification.Show(this.Main, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, eToastGlowColor.None);
                    }
                    else
                    {
                        ToastNotification.Show(this.Main, Translation.getTranslation("Problems with the data file...", Main), null, 3000, eToastGlowColor.None);
                        label1.Text = "-";
                    }
                }
            }
            catch
            {
                ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                label1.Text = "-";
            }
        }

        /// <summary>
        /// Mirrors buttonProbeData_Click for the CDU file, with label2 as its gate.
        /// </summary>
        private void buttonCDUData_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        boretrackCDUData = FileOperations.getBoretrackCDUData(ofd.FileName);
                    }
                    catch
                    {
                        ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                        label2.Text = "-";
                        return;
                    }
                    if (boretrackCDUData.CduDataListProfiles.Count > 0)
                    {
                        label2.Text = "OK";
                        ToastNotification.Show(this.Main, Translation.getTranslation("Data uploaded successfully...", Main), null, 1500, eToastGlowColor.None);
                    }
                    else
                    {
                        ToastNotification.Show(this.Main, Translation.getTranslation("Problems with the data file...", Main), null, 3000, eToastGlowColor.None);
                        label2.Text = "-";
                    }
                }
            }
            catch
            {
                ToastNotification.Show(this.Main, Translation.getTranslation("Problems importing the file...", Main), null, 3000, eToastGlowColor.None);
                label2.Text = "-";
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Both labels must read "OK", which also guarantees a non-empty probe list for the
                // nearest-time lookup further down.
                if (label1.Text != "OK" || label2.Text != "OK")
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("Complete the previous information...", Main), null, 3000, eToastGlowColor.None);
                    return;
                }

                // Read after the dialog closes; each entry is used as a pair where index 0 is a
                // terrain borehole number and index 1 is a CDU profile hole number.
                List<List<int>> vinculation = new List<List<int>>();
                BoretrackSelectNumber selectWindow = new BoretrackSelectNumber(Main, boretrackCDUData.CduDataListProfiles.Select(x => (int)x.holeNumber).ToList(), vinculation);
                selectWindow.ShowDialog(this);

                if (vinculation.Count == 0)
                {
                    ToastNotification.Show(this.Main, Translation.getTranslation("You must associate boreholes to the data...", Main), null, 3000, eToastGlowColor.None);
                    return;
                }

                // Rotation applies only when the north option is off and exactly two arrow points
                // exist; with the north option on, azimuths are used as loaded. The angle is added
                // to the stored azimuths, so they stay changed in boretrackCDUData after this
                // method.
                if (Main.IsUsingBoretrakBar && Main.BoretrackBarUseNorth == false && Main.ArrowBoretrackBar.Count == 2)
                {
                    var vec = Main.ArrowBoretrackBar[1] - Main.ArrowBoretrackBar[0];
                    vec.Z = 0;
                    // Only the horizontal direction counts, so the arrow's height difference is
                    // dropped before normalizing.
                    vec.Normalize();

                    float angle = Mathes.angleBetweenVectors(Vector3.UnitY, vec);
                    // The helper's angle from +Y carries no side, so a negative X turns it into a
                    // bearing over 0 to 360; for example 90 for an arrow along −X becomes 270.
                    if (vec.X < 0)
                        angle = 360 - angle;
                    for (int i = 0; i < boretrackCDUData.CduDataListProfiles.Count; i++)
                        boretrackCDUData.CduDataListProfiles[i].azimuth += angle;
                }


                for (int i = 0; i < boretrackCDUData.CduDataListProfiles.Count; i++)
                {
                    float z = (float)(boretrackCDUData.R);
                    Vector3 startVector = new Vector3();
                    // The profile's starting horizontal direction is +Y turned by the azimuth; the
                    // 2.5 length does not matter because the vector is normalized below.
                    startVector = Mathes.RotationXYbyAnyDegrees(Vector3.UnitY * 2.5f, Vector3.Zero, -(float)boretrackCDUData.CduDataListProfiles[i].azimuth);

                    // The three unit vectors form the local base for each segment: start
                    // direction, a horizontal side direction (for a start along +Y, UnitZ × UnitY
                    // gives −X), and vertical.
                    Vector3 sideUnityVector = Vector3.Cross(Vector3.UnitZ, startVector);
                    sideUnityVector.Normalize();
                    Vector3 startUnityVector = startVector;
                    Vector3 sideUnityvector = sideUnityVector;
                    Vector3 upUnityVector = Vector3.UnitZ;
                    startUnityVector.Normalize();
                    sideUnityvector.Normalize();
                    upUnityVector.Normalize();

                    // Running end of the chain; each new point is offset from the previous one,
                    // starting at the origin.
                    Vector3 destinyLastVectorProfilePoints = Vector3.Zero;

                    List<Vector3> boretrackPoints = new List<Vector3>();
                    boretrackPoints.Add(destinyLastVectorProfilePoints);

                    bool useInvalidData = false;
                    // The same value for every profile: it is true when all timing entries across
                    // all profiles, plus 10%, outnumber the probe readings. For example 100
                    // timings give 110, so a probe file of 105 readings sets it. When set, the
                    // first timing entry of each profile is not matched to probe data and no
                    // segment is built from index 0.
                    if (boretrackCDUData.CduDataListProfiles.Sum(x => x.listTiming.Count) * 1.10 > boretrackProbeData.ProbeDataList.Count)
                       useInvalidData = true;

                    for (int j = useInvalidData ? 1 : 0; j < boretrackCDUData.CduDataListProfiles[i].listTiming.Count; j++)
                    {

                        if (j != boretrackCDUData.CduDataListProfiles[i].listTiming.Count - 1)
                            z = (float)(boretrackCDUData.R);
                        else
                            z = (float)boretrackCDUData.R - (float)boretrackCDUData.CduDataListProfiles[i].H;

                        // Each timing entry takes the P and R of the probe reading closest in
                        // seconds; ties go to the earliest reading because OrderBy keeps list
                        // order.
                        boretrackCDUData.CduDataListProfiles[i].listTiming[j].P = boretrackProbeData.ProbeDataList.Select(x => new { x = x, distance = Math.Abs(x.Seconds - boretrackCDUData.CduDataListProfiles[i].listTiming[j].Seconds) }).OrderBy(x => x.distance).Select(x => x.x).First().P;
                        boretrackCDUData.CduDataListProfiles[i].listTiming[j].R = boretrackProbeData.ProbeDataList.Select(x => new { x = x, distance = Math.Abs(x.Seconds - boretrackCDUData.CduDataListProfiles[i].listTiming[j].Seconds) }).OrderBy(x => x.distance).Select(x => x.x).First().R;
                    }

                    // Reverses the P and R pairs so the first entry holds what was the last, while
                    // the timestamps stay in place; three entries a, b, c become c, b, a.
                    if (boretrackProbeData.FromToeMeasurement)
                    {
                        List<List<double>> values = new List<List<double>>();
                        for (int j = boretrackCDUData.CduDataListProfiles[i].listTiming.Count - 1; j >= 0; j--)
                            values.Add(new List<double>() { boretrackCDUData.CduDataListProfiles[i].listTiming[j].P, boretrackCDUData.CduDataListProfiles[i].listTiming[j].R });
                        for (int j = 0; j < boretrackCDUData.CduDataListProfiles[i].listTiming.Count; j++)
                        {
                            boretrackCDUData.CduDataListProfiles[i].listTiming[j].P = values[j][0];
                            boretrackCDUData.CduDataListProfiles[i].listTiming[j].R = values[j][1];
                        }
                    }

                    // With checkBox2 ticked, a first entry whose P and R are both within 0.0001 of
                    // zero is dropped. This runs after the reversal, so for toe measurements it
                    // tests the original last reading.
                    if (checkBox2.Checked == true && boretrackCDUData.CduDataListProfiles[i].listTiming.Count > 0 && Math.Abs(boretrackCDUData.CduDataListProfiles[i].listTiming.First().P) < 0.0001 && Math.Abs(boretrackCDUData.CduDataListProfiles[i].listTiming.First().R) < 0.0001)
                        boretrackCDUData.CduDataListProfiles[i].listTiming.RemoveAt(0);

                    for (int j = useInvalidData ? 1 : 0; j < boretrackCDUData.CduDataListProfiles[i].listTiming.Count; j++)
                    {
                        Vector3 localVectorProfilePoint = new Vector3();

                        // Every segment is R long except the last, which is shortened by the
                        // profile's H.
                        if (j != boretrackCDUData.CduDataListProfiles[i].listTiming.Count - 1)
                            z = (float)(boretrackCDUData.R);
                        else
                            z = (float)boretrackCDUData.R - (float)boretrackCDUData.CduDataListProfiles[i].H;

                        double P = boretrackCDUData.CduDataListProfiles[i].listTiming[j].P;
                        double R = boretrackCDUData.CduDataListProfiles[i].listTiming[j].R;

                        // R acts as the angle from straight down and P as the horizontal angle, so
                        // each segment has length z. For z = 1, R = 90 and P = 0 the horizontal
                        // part is (1, 0, 0) in the local base and the vertical part is 0; R = 0
                        // gives a step of 1 straight down.
                        localVectorProfilePoint = new Vector3(z * (float)Math.Sin((180 - R) / 180 * Math.PI) * (float)Math.Cos(P / 180 * Math.PI),
                                                              z * (float)Math.Sin((180 - R) / 180 * Math.PI) * (float)Math.Sin(P / 180 * Math.PI),
                                                              0);
                        // The horizontal part is mapped through the local base, the vertical part
                        // −z·cos R is added in world Z, and the result is appended after the
                        // previous point.
                        boretrackPoints.Add(destinyLastVectorProfilePoints + Mathes.getPointInCanonicBase(localVectorProfilePoint, new List<Vector3>() { startUnityVector, sideUnityvector, upUnityVector }) + new Vector3(0f, 0f, -z * (float)Math.Cos(R / 180 * Math.PI)));
                        destinyLastVectorProfilePoints = boretrackPoints.Last();
                    }

                    {
                        bool optionFind = false;
                        // Stops at the first pairing for this hole whose borehole number exists in
                        // the terrain; other pairings for the same hole are not applied.
                        for (int h = 0; h < vinculation.Count; h++)
                        {
                            if (vinculation[h][1] == boretrackCDUData.CduDataListProfiles[i].holeNumber)
                            {
                                foreach (var borehole in Main.getTerrain().BoreholesList)
                                    if (borehole.Number == vinculation[h][0])
                                    {
                                        // The borehole gets its own list filled from the points,
                                        // and calculateBoretrackShape runs before BoretrackAzimuth
                                        // is set, so it sees the previous azimuth value.
                                        borehole.BoretrackMeasure = new List<Vector3>();
                                        borehole.BoretrackMeasure.AddRange(boretrackPoints);
                                        borehole.BoretrackNumber = (int)boretrackCDUData.CduDataListProfiles[i].holeNumber;
                                        borehole.calculateBoretrackShape();
                                        borehole.BoretrackAzimuth = boretrackCDUData.CduDataListProfiles[i].azimuth;
                                        optionFind = true;
                                        break;
                                    }
                                if (optionFind == true) break;
                            }
                        }
                    }
                }

                // Only reached when every profile is processed; any exception skips this, leaving
                // the form open with no message.
                this.Close();
            }
            catch
            {
            }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Resets the terrain status and Main flags whichever way the form closes, clearing the
        /// arrow so the next form starts without one.
        /// </summary>
        private void BoretrackForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);

            Main.IsUsingBoretrakBar = false;
            Main.BoretrackBarUseNorth = true;
            Main.ArrowBoretrackBar = new List<Vector3>();
        }

        /// <summary>
        /// Unticking the north option discards any existing arrow, so buttonOk_Click only uses
        /// arrow points added after the change.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Main.BoretrackBarUseNorth = checkBox1.Checked;
            if (!Main.BoretrackBarUseNorth)
                Main.ArrowBoretrackBar = new List<Vector3>();
        }
    }
}
