/*
 * Lets the user rotate or mirror a chosen group of boreholes, preview the result, commit it and
 * edit the rotation angle and default stemming colours from the ribbon. The selection is built
 * from the polygon formed by the terrain arrows, or from every borehole when nothing is selected,
 * and is kept in boreholesToRotate for later calls. Each preview runs on a new BackgroundWorker
 * whose progress drives the shared progress bar. Its completion handler resets the bar and
 * refreshes the borehole lines, and for rotations the water columns too. Applying saves an undo
 * point, moves each selected borehole to its RotateProjection on a worker, then refreshes
 * connections, water and lines.
 */
using WinFormsGraphicsDevice.Class;
using System;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Resources;

using WinFormsGraphicsDevice.Class.General_Class;

using Rectangle = Microsoft.Xna.Framework.Rectangle;
using Color = Microsoft.Xna.Framework.Color;
using DevComponents.DotNetBar.Controls;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Database;



namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
       
        /// <summary>
        /// Mirrors the selected boreholes from left to right on a worker thread. With more than two
        /// arrow points, the selection becomes the boreholes inside that polygon. With fewer points
        /// and an empty selection, it becomes every borehole. Otherwise the earlier selection is
        /// kept, so repeated clicks act on the same group.
        /// </summary>
        private void swapBoreholesHorizontaly()
        {
            if (Terrain.ArrowList.Count > 2)
            {
                // in this case the list description is: the points that constructs the arrows and delimits the area of holes to rotatie. If ok stay here if no put
                // again to default
                boreholesToRotate = Terrain.BoreholesList.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(),  x.Position)).Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();

            }
            else if (boreholesToRotate.Count == 0)
            {
                boreholesToRotate = Terrain.BoreholesList.Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();
            }
            
            // The angle is reset and the arrows are cleared, so the next call finds fewer than
            // three arrow points and reuses the selection built here.
            DegreesToRotate = 0;
            Terrain.ArrowList.Clear();



            // create a new thread to rotate the holes:
            BackgroundWorkerSwapBoreholesHorizontaly = new System.ComponentModel.BackgroundWorker();
            // A new worker is made on each call. Progress reporting must be on, or ReportProgress
            // calls from the borehole code would throw.
            BackgroundWorkerSwapBoreholesHorizontaly.WorkerReportsProgress = true;
            BackgroundWorkerSwapBoreholesHorizontaly.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerSwapBoreholesHorizontaly_DoWork);
            BackgroundWorkerSwapBoreholesHorizontaly.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerSwapBoreholesHorizontaly_ProgressChanged);
            BackgroundWorkerSwapBoreholesHorizontaly.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerSwapBoreholesHorizontaly_RunWorkerCompleted);
            BackgroundWorkerSwapBoreholesHorizontaly.RunWorkerAsync();

        }

        /// <summary>
        /// Same selection logic as the horizontal swap, but it flips the boreholes top to bottom
        /// through BackgroundWorkerSwapBoreholesVerticaly.
        /// </summary>
        private void swapBoreholesVerticaly()
        {
            if (Terrain.ArrowList.Count > 2)
            {
                // in this case the list description is: the points that constructs the arrows and delimits the area of holes to rotatie. If ok stay here if no put
                // again to default
                boreholesToRotate = Terrain.BoreholesList.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();

            }
            else if (boreholesToRotate.Count == 0)
            {
                boreholesToRotate = Terrain.BoreholesList.Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();
            }
            // Resetting here keeps the swap independent of any angle left over from a rotation
            // preview.
            DegreesToRotate = 0;
            Terrain.ArrowList.Clear();
            

            // create a new thread to rotate the holes:
            BackgroundWorkerSwapBoreholesVerticaly = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerSwapBoreholesVerticaly.WorkerReportsProgress = true;
            BackgroundWorkerSwapBoreholesVerticaly.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerSwapBoreholesVerticaly_DoWork);
            BackgroundWorkerSwapBoreholesVerticaly.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerSwapBoreholesVerticaly_ProgressChanged);
            BackgroundWorkerSwapBoreholesVerticaly.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerSwapBoreholesVerticaly_RunWorkerCompleted);
            BackgroundWorkerSwapBoreholesVerticaly.RunWorkerAsync();

        }

        /// <summary>
        /// Runs on the worker thread. The current side flag is passed and then inverted, so
        /// successive clicks alternate between the two directions: true, then false, then true.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesVerticaly_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Borehole.trySwapVerticaly(this, BackgroundWorkerSwapBoreholesVerticaly, SwapBoreholesVerticalySide);
            SwapBoreholesVerticalySide = !SwapBoreholesVerticalySide; // sw again to the other side for the next draw
        }

        /// <summary>
        /// Raised on the UI thread by the worker, so the progress bar can be set here directly.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesVerticaly_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs back on the UI thread once the swap ends, even if it failed. The bar returns to 0
        /// and the line drawings are rebuilt from the new positions.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesVerticaly_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //back to zero
            this.getProgressBarItem().Value = 0;

            // update all borehole lines
            LineBorehole.updateAll(this);

        }

        
        /// <summary>
        /// Horizontal counterpart of the vertical completion handler: clears the bar and redraws
        /// the borehole lines.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesHorizontaly_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //back to zero
            this.getProgressBarItem().Value = 0;

            // update all borehole lines
            LineBorehole.updateAll(this);

        }

        /// <summary>
        /// Mirrors the worker's reported percentage in the shared progress bar.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesHorizontaly_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Worker-thread body for the horizontal swap. The side flag is inverted afterwards so the
        /// next swap goes the other way.
        /// </summary>
        private void BackgroundWorkerSwapBoreholesHorizontaly_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Borehole.trySwapHorizontaly(this, BackgroundWorkerSwapBoreholesHorizontaly, SwapBoreholesHorizontalySide);
            SwapBoreholesHorizontalySide = !SwapBoreholesHorizontalySide; // sw again to the other side for the next draw
        }

        /// <summary>
        /// Previews a rotation of the selected boreholes by the current angle. Unlike the swaps,
        /// the angle is not reset, because the buttons and text box set it just before calling
        /// this.
        /// </summary>
        private void rotateBoreholes()
        {

            if (Terrain.ArrowList.Count > 2)
            {
                // in this case the list description is: the points that constructs the arrows and delimits the area of holes to rotatie. If ok stay here if no put
                // again to default
                boreholesToRotate = Terrain.BoreholesList.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();

            }
            else if (boreholesToRotate.Count == 0)
            {
                boreholesToRotate = Terrain.BoreholesList.Select(x => new BoreholeToRotateAndProjection() { borehole = x }).ToList();
            }

            // The arrow polygon is consumed here. Later angle changes then rotate the same
            // selection instead of rebuilding it.
            Terrain.ArrowList.Clear();



            // create a new thread to rotate the holes:
            BackgroundWorkerRotateBoreholes = new System.ComponentModel.BackgroundWorker();
            BackgroundWorkerRotateBoreholes.WorkerReportsProgress = true;
            BackgroundWorkerRotateBoreholes.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerRotateBoreholes_DoWork);
            BackgroundWorkerRotateBoreholes.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(BackgroundWorkerRotateBoreholes_ProgressChanged);
            BackgroundWorkerRotateBoreholes.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerRotateBoreholes_RunWorkerCompleted);
            BackgroundWorkerRotateBoreholes.RunWorkerAsync();

        }


        /// <summary>
        /// After a rotation preview the water columns are refreshed as well as the lines, since
        /// they follow borehole positions.
        /// </summary>
        private void BackgroundWorkerRotateBoreholes_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //back to zero
            this.getProgressBarItem().Value = 0;
            // update all the waters
            waterColumns.update();
            // update all borehole lines
            LineBorehole.updateAll(this);

        }

        /// <summary>
        /// Forwards the rotation progress to the ribbon progress bar.
        /// </summary>
        private void BackgroundWorkerRotateBoreholes_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.getProgressBarItem().Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Passes the form, the degreesToRotate value and this worker, so the rotation code can
        /// report progress through it.
        /// </summary>
        private void BackgroundWorkerRotateBoreholes_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Borehole.tryRotateAllBoreholes(this, degreesToRotate, BackgroundWorkerRotateBoreholes);
        }



        /// <summary>
        /// Quarter-turn shortcut: the angle is set outright to 90, not added to the current value.
        /// </summary>
        private void buttonItem32_Click(object sender, EventArgs e)
        {
            DegreesToRotate = 90;
            rotateBoreholes();
        }

        /// <summary>
        /// Starts a vertical mirror of the selection.
        /// </summary>
        private void buttonItem43_Click(object sender, EventArgs e)
        {
            swapBoreholesVerticaly();
        }

        /// <summary>
        /// Starts a horizontal mirror of the selection.
        /// </summary>
        private void buttonItem78_Click(object sender, EventArgs e)
        {
            swapBoreholesHorizontaly();
        }

        /// <summary>
        /// Opening the rotation popup starts from an empty selection at 0 degrees. The next action
        /// then picks boreholes from the arrows, or all boreholes.
        /// </summary>
        private void buttonItem46_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            boreholesToRotate.Clear();
            DegreesToRotate = 0;
        }

        /// <summary>
        /// Closing the popup also drops the selection and angle, so a new session never reuses an
        /// old group.
        /// </summary>
        private void buttonItem46_PopupClose(object sender, EventArgs e)
        {
            boreholesToRotate.Clear();
            DegreesToRotate = 0;
        }

        /// <summary>
        /// Steps the angle down one degree and re-runs the preview, for example from 5 to 4.
        /// </summary>
        private void buttonItem80_Click(object sender, EventArgs e)
        {
            DegreesToRotate -= 1;
            rotateBoreholes();
        }

        /// <summary>
        /// Steps the angle up one degree and re-runs the preview.
        /// </summary>
        private void buttonItem81_Click(object sender, EventArgs e)
        {
            DegreesToRotate += 1;
            rotateBoreholes();
        }

        /// <summary>
        /// Commits the previewed rotation. An undo point is saved before any borehole moves, so the
        /// whole group can be restored in one step.
        /// </summary>
        private void buttonItem3ApplyRotation_Click(object sender, EventArgs e)
        {
            undoRedoClass.save();
            // create a new thread to rotate the holes:
            BackgroundWorkerRotateBoreholesFinally = new System.ComponentModel.BackgroundWorker();
            // No progress reporting is turned on for this worker, so the progress bar stays as it
            // is during the commit.
            BackgroundWorkerRotateBoreholesFinally.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorkerRotateBoreholesFinally_DoWork);
            BackgroundWorkerRotateBoreholesFinally.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(BackgroundWorkerRotateBoreholesFinally_RunWorkerCompleted);
            BackgroundWorkerRotateBoreholesFinally.RunWorkerAsync();

        }

        /// <summary>
        /// Runs on the UI thread after the commit. Connections are refreshed first, because they
        /// link boreholes whose positions have just changed. Water columns and line drawings
        /// follow.
        /// </summary>
        private void BackgroundWorkerRotateBoreholesFinally_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            foreach (Connection connection in Terrain.ListConnections)
            {
                connection.update();
            }
            //update water
            waterColumns.update();
            // update all borehole lines
            LineBorehole.updateAll(this);
        }

        /// <summary>
        /// Moves each selected borehole to its RotateProjection. An empty selection leaves every
        /// borehole where it is.
        /// </summary>
        private void BackgroundWorkerRotateBoreholesFinally_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            for (int i = 0; i < boreholesToRotate.Count; i++)
            {
                boreholesToRotate[i].borehole.updatePosition(boreholesToRotate[i].borehole.RotateProjection, false, "");
            }
        }

        /// <summary>
        /// Enter (key value 13) applies the typed angle and re-runs the preview. Text with the
        /// degree sign removed must parse with double.TryParse before DotComaSelection turns it
        /// into the number used.
        /// </summary>
        private void textBoxItemRotateBoreholesDegrees_KeyDown(object sender, KeyEventArgs e)
        {
            // can check the key value: e.KeyValue
            if (e.KeyValue == 13)
            {
                if (double.TryParse(textBoxItemRotateBoreholesDegrees.Text.Replace("º", ""), out double numberTeste))
                {
                    double number = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemRotateBoreholesDegrees.Text.Replace("º", ""));
                    // Values beyond plus or minus 360 are clamped in the text box to 360.0º or
                    // -360.0º.
                    if (number > 360)
                    {
                        textBoxItemRotateBoreholesDegrees.Text = $"{360:0.0}" + "º";
                        rotateBoreholes();
                    }
                    else if (number < -360)
                    {
                        textBoxItemRotateBoreholesDegrees.Text = $"{-360:0.0}" + "º";
                        rotateBoreholes();
                    }else
                    {
                        
                        // For a valid value such as 12.34, degreesToRotate becomes 12.34f and the
                        // box shows 12.3º, with the separator taken from the current culture.
                        degreesToRotate = (float)number;
                        textBoxItemRotateBoreholesDegrees.Text = $"{degreesToRotate:0.0}" + "º";
                        rotateBoreholes();
                    }
                }
                else
                {
                    // Unparsable text is replaced by the current angle and no preview runs.
                    textBoxItemRotateBoreholesDegrees.Text = $"{degreesToRotate:0.0}" + "º";
                }
                
            }
        }

        /// <summary>
        /// Removes the degree sign on click so the number can be typed over. The selection length
        /// is set to the whole text length.
        /// </summary>
        private void textBoxItemRotateBoreholesDegrees_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxItemRotateBoreholesDegrees.Text = textBoxItemRotateBoreholesDegrees.Text.Replace("º", "");  // give the posiblity to edit direclty
            textBoxItemRotateBoreholesDegrees.SelectionLength = textBoxItemRotateBoreholesDegrees.Text.Length;  //select all the number
        }

        /// <summary>
        /// Leaving the box applies the same parse, clamp and preview rules as pressing Enter, so an
        /// edit takes effect either way.
        /// </summary>
        private void textBoxItemRotateBoreholesDegrees_LostFocus(object sender, EventArgs e)
        {
            if (double.TryParse(textBoxItemRotateBoreholesDegrees.Text.Replace("º", ""), out double numberTeste))
            {
                double number = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemRotateBoreholesDegrees.Text.Replace("º", ""));
                if (number > 360)
                {
                    textBoxItemRotateBoreholesDegrees.Text = $"{360:0.0}" + "º";
                    rotateBoreholes();

                }
                else if (number < -360)
                {
                    textBoxItemRotateBoreholesDegrees.Text = $"{-360:0.0}" + "º";
                    rotateBoreholes();
                }
                else
                {
                    
                    degreesToRotate = (float)number;
                    textBoxItemRotateBoreholesDegrees.Text = $"{degreesToRotate:0.0}" + "º";
                    rotateBoreholes();
                }
            }
            else
            {
                // Invalid input falls back to the last accepted angle without rotating.
                textBoxItemRotateBoreholesDegrees.Text = $"{degreesToRotate:0.0}" + "º";
            }
        }

        /// <summary>
        /// Fills the stemming colour pickers from the configured defaults for each borehole type,
        /// and the first-row colour from the stored configuration string.
        /// </summary>
        private void buttonItem50_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // First() throws when a type has no configured colour. The empty catch then stops the
            // rest of the block, so any remaining pickers keep the colours they had.
            try
            {
                colorPickerDropDownProductionHole.SymbolColor
                    = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor()
                            .Where(x => x.type == Borehole.typeOfBorehole.Production).First().color);
                colorPickerDropDownBufferHole.SymbolColor
                    = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor()
                        .Where(x => x.type == Borehole.typeOfBorehole.Buffer).First().color);
                colorPickerDropDownContourHole.SymbolColor
                    = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor()
                        .Where(x => x.type == Borehole.typeOfBorehole.Contour).First().color);
                colorPickerDropDownGhostHole.SymbolColor
                    = colorXNA2SystemDrawing(getConfiguration().getDefaultBoreholesStemmingColor()
                        .Where(x => x.type == Borehole.typeOfBorehole.Ghost).First().color);
                colorPickerDropDownFirstRow.SymbolColor
                    = generalFunctions.stringToColor(DatabaseExtraction.getAllConfigurations().
                        Where(x => x.configName == "firstrowstemmingcolor").First().stringValue);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Converts an XNA colour to a System.Drawing colour by copying red, green and blue only.
        /// The result is always opaque.
        /// </summary>
        private System.Drawing.Color colorXNA2SystemDrawing(Color color)
        {
            return System.Drawing.Color.FromArgb(color.R, color.G, color.B);
        }

        /// <summary>
        /// Reverse conversion, also copying only red, green and blue. The XNA colour built from
        /// three components is opaque.
        /// </summary>
        private Color systemDrawingColor2XnaColor(System.Drawing.Color color)
        {
            return new Color(color.R, color.G, color.B);
        }
    }
    
}
