/*
 * Dialog that merges laser-measured points taken from several faces into one coordinate frame,
 * using the point list and grid of the ImportTerrainLaser it is given. When OK is clicked, the
 * checked radio button picks the method. The first passes the points to a coordinatesStations
 * dialog. The second maps every face onto the first face using two references per face, and the
 * third chains the faces so each is mapped onto the next, ending in the last face's frame. The
 * second and third replace import.points with the new list, rebind the grid to it and close this
 * dialog.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles.Import;

namespace WinFormsGraphicsDevice.Controles.ImportAndExport
{
    public partial class MergeLasers : Form
    {
        /// <summary>
        /// Owner of the points being merged; the OK handler reads it and, in the second and third
        /// modes, overwrites its points and grid source.
        /// </summary>
        ImportTerrainLaser import;
        public MergeLasers(ImportTerrainLaser import)
        {
            this.import = import;
            InitializeComponent();
        }
        /// <summary>
        /// Public so that code holding a reference to this form can close it.
        /// </summary>
        public void closeIt()
        {
            this.Close();
        }
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                // This mode matches the type text exactly as "Reference", while the other two
                // modes compare it lower-cased; at least two such points are needed before the
                // stations dialog opens.
                if (!import.points.Any(x => x.Type == "Reference"))

                {
                    ToastNotification.Show(import, "You don't have references ...", null, 3000);
                    return;
                }
                else if (import.points.Count(x => x.Type == "Reference") == 1)
                {
                    ToastNotification.Show(import, "You only have one reference ...", null, 3000);
                    return;
                }
                // Receives the point list, the import grid and this dialog; this handler itself
                // does not change import.points in this mode.
                coordinatesStations coordinatesStations = new coordinatesStations(import.points, import.dataGridView, this);
                coordinatesStations.ShowDialog(this);
            }
            else if (radioButton2.Checked)
            {
                // Faces come in order of first appearance in import.points, so faces[0] is the
                // face of the first point and becomes the base frame.
                List<int> faces = import.points.Select(x => x.Face).Distinct().ToList();
                if (faces.Count == 1)
                {
                    ToastNotification.Show(this, "You only have one face...", null, 5000);
                    return;
                }
                else
                {
                    // Every face, the base included, must have at least two references, because
                    // two per face are passed to the transform.
                    for (int i = 0; i < faces.Count; i++)
                    {
                        if (import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").Count() < 2)
                        {
                            ToastNotification.Show(this, "You need measure the two references for each face...", null, 5000);
                            return;
                        }
                    }
                }
                // Only the base face's first two references are used; any further ones are
                // ignored.
                List<LaserInformation> referentialBase = import.points.Where(x => x.Face == faces[0] && x.Type.ToLower() == "reference").Take(2).ToList();
                // The result starts with the base face's points unchanged; the other faces are
                // appended after them in face order.
                List<LaserInformation> point = import.points.Where(x => x.Face == faces[0]).ToList();

                for (int i = 1; i < faces.Count; i++)
                {
                    var temp = import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").Take(2);
                    var newPoint = import.points.Where(x => x.Face == faces[i]).ToList();


                    // The moved face's two references come first, then the base face's two,
                    // followed by the coordinate lists of all that face's points.
                    List<List<double>> xyz = Mathes.getPointNewBaseFrom2References(
                        temp.First().X, temp.First().Y, temp.First().Z, temp.Last().X, temp.Last().Y, temp.Last().Z,
                        referentialBase.First().X, referentialBase.First().Y, referentialBase.First().Z, referentialBase.Last().X, referentialBase.Last().Y, referentialBase.Last().Z,
                        newPoint.Select(x => x.X).ToList(), newPoint.Select(x => x.Y).ToList(), newPoint.Select(x => x.Z).ToList());

                    // Row k of the result holds the new X, Y, Z for newPoint[k]; a new
                    // LaserInformation is built with those coordinates and all other fields
                    // copied.
                    for (int k = 0; k < xyz.Count; k++)
                    {
                        newPoint[k] = new LaserInformation
                        {
                            X = xyz[k][0],
                            Y = xyz[k][1],
                            Z = xyz[k][2],
                            Face = newPoint[k].Face,
                            barLength = newPoint[k].barLength,
                            Code = newPoint[k].Code,
                            Horizontal = newPoint[k].Horizontal,
                            Radio = newPoint[k].Radio,
                            Signal = newPoint[k].Signal,
                            Type = newPoint[k].Type,
                            Vertical = newPoint[k].Vertical,
                        };

                    }
                    point.AddRange(newPoint);
                }

                import.dataGridView.DataSource = null;
                import.dataGridView.DataSource = point;
                import.points = point;
                // Closes only after the grid and import.points already refer to the merged list.
                Close();
            }
            else if (radioButton3.Checked)
            {
                List<int> faces = import.points.Select(x => x.Face).Distinct().ToList();

                if (faces.Count == 1)
                {
                    ToastNotification.Show(import, "You only have one face...", null, 5000);
                    return;
                }
                else if (faces.Count == 2)
                {
                    // With exactly two faces, each needs only one reference: the first face's last
                    // reference is paired with the second face's first.
                    for (int i = 0; i < faces.Count; i++)
                    {
                        if (import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").Count() < 1)
                        {
                            ToastNotification.Show(import, "You need measure references for each face...", null, 5000);
                            return;
                        }
                    }
                }
                else
                {
                    // With three or more faces, the end faces need one reference and each middle
                    // face needs two, because a middle face uses its first reference for the link
                    // to the previous face and its last for the link to the next.
                    for (int i = 0; i < faces.Count; i++)
                    {
                        if (i == 0 || i == faces.Count - 1)
                        {
                            if (import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").Count() < 1)
                            {
                                ToastNotification.Show(import, "You need measure the references for each face...", null, 5000);
                                return;
                            }
                        }
                        else if (import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").Count() < 2)
                        {
                            ToastNotification.Show(import, "You need measure the references for each face...", null, 5000);
                            return;
                        }
                    }
                }

                List<LaserInformation> merge = new List<LaserInformation>();

                // Each pass maps face i, together with everything merged so far, into face i+1's
                // frame. For faces A, B, C, pass 0 maps A into B's frame, pass 1 maps B plus the
                // mapped A into C's frame, and the final AddRange appends C untouched, giving B,
                // A, C in C's frame.
                for (int i = 0; i < faces.Count - 1; i++)
                {
                    var referenceOldNew = import.points.Where(x => x.Face == faces[i + 1] && x.Type.ToLower() == "reference").ToList();
                    var referenceNewBase = import.points.Where(x => x.Face == faces[i] && x.Type.ToLower() == "reference").ToList();
                    var temp = import.points.Where(x => x.Face == faces[i]).ToList();
                    temp.AddRange(merge);

                    // Only one real reference pair is given, face i's last reference and face
                    // i+1's first; the second reference of each pair is passed as zeros.
                    List<List<double>> xyz = Mathes.getPointNewBaseFrom2References(
                        referenceNewBase.Last().X, referenceNewBase.Last().Y, referenceNewBase.Last().Z, 0, 0, 0, 0, 0, 0,
                        referenceOldNew.First().X, referenceOldNew.First().Y, referenceOldNew.First().Z,
                        temp.Select(x => x.X).ToList(), temp.Select(x => x.Y).ToList(), temp.Select(x => x.Z).ToList());


                    for (int k = 0; k < xyz.Count; k++)
                    {
                        temp[k] = new LaserInformation
                        {
                            X = xyz[k][0],
                            Y = xyz[k][1],
                            Z = xyz[k][2],
                            Face = temp[k].Face,
                            barLength = temp[k].barLength,
                            Code = temp[k].Code,
                            Horizontal = temp[k].Horizontal,
                            Radio = temp[k].Radio,
                            Signal = temp[k].Signal,
                            Type = temp[k].Type,
                            Vertical = temp[k].Vertical,
                        };
                    }
                    // The transformed list becomes the accumulated result fed into the next pass.
                    merge = temp;
                }

                // The last face is already in the target frame, so its points are appended without
                // being transformed.
                merge.AddRange(import.points.Where(x => x.Face == faces.Last()).ToList());


                import.dataGridView.DataSource = null;
                import.dataGridView.DataSource = merge;
                import.points = merge;
                Close();
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Opens the instructions modally over this dialog with argument 2; buttonX2 does the
            // same with 3.
            InstructionsUseLaser form = new InstructionsUseLaser(2);
            form.ShowDialog(this);
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            InstructionsUseLaser form = new InstructionsUseLaser(3);
            form.ShowDialog(this);
        }
    }
}
